using UnityEngine;

/// <summary>
/// Start and Update are empty, so the component does nothing on its own.
/// </summary>
public class twitterShare : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
