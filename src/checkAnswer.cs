using UnityEngine;
using UnityEngine.UI;
public class checkAnswer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only logs the text of this button's first Text child.
	/// </summary>
	void checkTheAnswer(){
		Button btn = this.gameObject.GetComponent<Button>();
		Text btnText = btn.GetComponentInChildren<Text>();
		print (btnText.text);
	}
}
