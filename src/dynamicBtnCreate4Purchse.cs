/*
 * Lays out clones of the slots button in a grid under this object, naming and numbering each one,
 * and finds star sprites by name among those loaded from Resources in Start. The grid cursor x, y
 * is kept in fields, so a second createButtons call continues from where the first stopped instead
 * of restarting at the top left.
 */
using UnityEngine;
using UnityEngine.UI;

public class dynamicBtnCreate4Purchse : MonoBehaviour
{
 
public Button slots;
 
private int totalButtonToCreate;


private Text txtField;


private Sprite [] startSprits;



private Image tempChildImg;


int x = -336; 
int y = 200; 

int colDiff =200 ;
int rowDiff = -180;

int totalRow=4;

int totalCol=4;



/// <summary>
/// Returns the index of the first sprite whose name matches, or startSprits.Length when none does;
/// Start must have run first to fill the array.
/// </summary>
public int getStarSpriteof(string starNumber)
{

int startindex=0;
for(; startindex<startSprits.Length; startindex++)
{

if(string.Compare(startSprits[startindex].name,starNumber)==0)
break;

}

return startindex;

}


private void bindCmd(Button btn, int index)
{
// Copying the index into a local gives each listener its own value to log.
int currentIndex= index;
btn.onClick.AddListener(() => {
            
			Debug.Log(currentIndex.ToString());
        
        });
}




public void createButtons( int btnCount){


 totalButtonToCreate = btnCount;

int count=0;
 for(int i=0;i<totalButtonToCreate ;i++)
    	{

//creating btn


Button btn = (Button)Instantiate(slots);
btn.transform.parent = this.gameObject.transform ; 
btn.GetComponent<RectTransform>().localPosition = new Vector3(x, y, 0.0f);
btn.name ="slot"+(i+1);

 txtField = btn.transform.GetChild(0).GetComponent<Text>();
txtField.text= (i+1).ToString();
Image[] childImages =btn.GetComponentsInChildren<Image>();
foreach(Image childImg in childImages)
{
// When several children match, tempChildImg ends up holding the last one.
if(string.Compare(childImg.name,"starDisplayImg")==0)
{
tempChildImg=childImg;
}
 
}
 
count++;
x=x+colDiff;
   
   
// After four buttons, x returns to the left edge and y drops by 180; for example the fifth button
// lands at (-336, 20).
if(count==totalRow)
{
    x=-336;
	 
   y=y+rowDiff;
 count=0;
}

}//end for



}//end of function


void Start()
{

startSprits = Resources.LoadAll<Sprite>("spritesForStart");

}//end of start




void Update()
{



}


 

}//class
