using UnityEngine;
using UnityEngine.UI;

public class introPageTimer : MonoBehaviour {
	private int seconds;
	private int startTime;
	private int playTime;
	public int skipOn = 20;
	public Text timerText;
	// Use this for initialization
	void Start () {		
		startTime = (int)Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Whole seconds since the scene started; wraps every 60.
		playTime = (int)(Time.time - startTime);		
		seconds = playTime % 60;
		timerText.text = seconds.ToString();
		// Matched exactly once per second, so skipOn must be 0 to 59.
		if(seconds == skipOn){
			Application.LoadLevel("levelSelectionScene");
		}
		
		
	}
}
