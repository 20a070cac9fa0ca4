using UnityEngine;
using UnityEngine.UI;

public class highScoreShowOnScene : MonoBehaviour {
	public Text scoreText;
	// Use this for initialization
	void Start () {		
		// Loads saved values first so the high score shown is current.
		savePoints.loadLastTimeSaves ();
		scoreText.text = savePoints.highestScore.ToString();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
