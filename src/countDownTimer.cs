using UnityEngine;
using UnityEngine.UI;

public class countDownTimer : MonoBehaviour {

	int seconds = 0;
	int startTime;
	int playTime = 0;
	public Text guiText;
	int startingNumber =3;

	public static bool  iswaiting=false;
	// Use this for initialization
	void Start () {
		startTime = (int)Time.time;
		iswaiting = false;
	}
	
	// Update is called once per frame
	void Update () {
		// Whole seconds since Start. The display reads 3, 2, 1, then "Loading...".
		playTime = (int)(Time.time-startTime);
		seconds = playTime % 60;
		int countDown = startingNumber - seconds;
		if (countDown <= 0) {
			guiText.text="Loading...";
			// From zero on it waits. playScene loads only after severDataGetter
			// reports done.
			iswaiting = true;
			if (severDataGetter.isProcessingDone){
				Application.LoadLevel("playScene");
			}
		}
		else
			guiText.text = countDown.ToString ();
		
	}
}
