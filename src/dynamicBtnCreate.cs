using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// Builds 50 level-select buttons in a grid and shows each unlocked level's star sprite.
/// </summary>
public class dynamicBtnCreate : MonoBehaviour {
	public Button slots;
	int totalButtonToCreate;
	Text btnText;
	Sprite[] startSprits;
	Image tempChildImg;
	// Use this for initialization
	void Start () {
		startSprits = Resources.LoadAll<Sprite> ("spritesForStart");
		totalButtonToCreate = 50;
		int btnCount=0;//this is used when to breaklined

		for (int count = 0; count < totalButtonToCreate; count++) {
			Button temp=(Button)Instantiate(slots);
			temp.transform.parent=this.gameObject.transform;
			// x and y start at (-336, 200) and advance per button.
			temp.GetComponent<RectTransform>().localPosition=new Vector3(x,y,0);
			temp.name="slot"+(count+1);
			btnText= temp.transform.GetChild(0).GetComponent<Text>();//getting the first child text of the button
			btnText.text=(count+1).ToString();//changing the button text number

				Image[] childImages = temp.GetComponentsInChildren<Image>();
				foreach (Image img in childImages) {
				// The last child Image named "starDisplayImg" wins. If none matches, the previous
				// button's image is kept.
				if (string.Compare(img.name,"starDisplayImg")==0){
					tempChildImg=img;
				}
			}
			// Level 1 is always open. Later levels open only when the previous level has a star.
			// Locked buttons get no click handler.
			if (count == 0 || progressBar.levelsStars[count-1]>0) {
				bindCmd(temp, count + 1);
				// Counts 1 to 5 use the sprite with that name. 6 or more uses the last loaded
				// sprite, and 0 leaves the image alone.
				if (progressBar.levelsStars[count] == 1)
					tempChildImg.sprite = startSprits [getStarSpriteof ("1")];
				else if (progressBar.levelsStars[count] == 2)
					tempChildImg.sprite = startSprits [getStarSpriteof ("2")];
				else if (progressBar.levelsStars[count] == 3)
					tempChildImg.sprite = startSprits [getStarSpriteof ("3")];
				else if (progressBar.levelsStars[count] == 4)
					tempChildImg.sprite = startSprits [getStarSpriteof ("4")];
				else if (progressBar.levelsStars[count] == 5)
					tempChildImg.sprite = startSprits [getStarSpriteof ("5")];
					else if (progressBar.levelsStars[count] >= 6)
					tempChildImg.sprite = startSprits [startSprits.Length-1];
				
			}
			btnCount++;
			// Four buttons per row, 200 apart, with each row 180 lower. Button 5 lands at (-336,
			// 20).
			x+=colDiff;//increasing the button x cordinate

			//line break if totalRow is same as the current buttonCount
			if(btnCount==totalRow){
				x=-336;
				y+=rowDiff;
                btnCount=0;
			}


		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    // return starsprite index  from starSprite array
    public int getStarSpriteof(string starNumber)
    {
        // Exact name match. Returns startSprits.Length when no sprite matches.
        int index = 0;
        for (; index < startSprits.Length; index++)
        {
            if (string.Compare(startSprits[index].name, starNumber) == 0)
            {
                break;
            }
        }
        return index;
    }

	void bindCmd(Button btn,int index){

        int b = index;
        // The listener captures b, so each button loads the level number it was bound with.
        UnityAction call = () =>
        {
            slotScript.loadIsReadyScene(b);
        };
        btn.onClick.AddListener(call);
	}
	 int x=-336,y=200,colDiff=200,rowDiff= -180,totalRow=4,totalCol=4;

}
