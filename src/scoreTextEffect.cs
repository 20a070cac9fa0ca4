/*
 * Spawns a "+100" text label on the first object tagged canvasMain and destroys it after three
 * seconds. Each frame this object moves up at speedY world units per second, and the label is
 * placed at its screen position.
 */
using UnityEngine;
using UnityEngine.UI;

public class scoreTextEffect : MonoBehaviour {
	public GameObject txtPreFab;
	public float speedY= 4.0f;
	Text txtLable;
	// Use this for initialization
	void Start () {
		
		GameObject txt = (GameObject)Instantiate(txtPreFab);
		
		Destroy(txt , 3.0f);
		GameObject [] allCanvas = GameObject.FindGameObjectsWithTag("canvasMain");
		
		txt.transform.parent = allCanvas[0].transform;
		txt.transform.position = allCanvas[0].transform.position;
		txtLable = txt.GetComponent<Text>();
		txtLable.text = "+100";
		
	}
	
	// Update is called once per frame
	void Update () {
		float y = transform.position.y;
		y += speedY* Time.deltaTime ;
		transform.position=new Vector3 (transform.position.x, y,0.0f);
		
		// The check turns false once the label is destroyed, so the label stops following while
		// this object keeps rising.
		if(txtLable){
		 txtLable.transform.position = Camera.main.WorldToScreenPoint(transform.position);
		
		}
	}
}
