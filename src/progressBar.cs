/*
 * Drives a loading bar: each time the whole-second count advances by one, the slider gains 0.4, so
 * after three seconds it reaches 1 or more and MenuScene loads. Start also attaches a
 * purchaseManager, kept in the static pm, and resets level stars.
 */
using UnityEngine;
using UnityEngine.UI;

public class progressBar : MonoBehaviour {
	public Slider pb;
	private int seconds;
	private int startTime;
	private int playTime;
	private int lastSecond;
	public static int[] levelsStars = new int[50];
	public static purchaseManager pm = null;
	
	void Start () {
		pm = gameObject.AddComponent<purchaseManager>();
		Time.timeScale = 1f;	
		lastSecond= 0;
		
		startTime =(int) Time.time;
		// Assumes questionManger.totalLevelNo is at most 50, the array size.
		for(int a=0 ; a < questionManger.totalLevelNo ; a++){
			levelsStars[a] = 0;
		}
	}	
	// Update is called once per frame
	void Update () {
		
		playTime = (int)(Time.time - startTime);		
		seconds = playTime % 60;
		
		if(seconds - lastSecond == 1){
			lastSecond = seconds;		
			pb.value += 0.4f;	
		}
		if(pb.value >= 1){
			Application.LoadLevel("MenuScene");	
		}
	}
}
