/*
 * Sets this object's world y to 129 at start. ToggleMenu enables the Animator before flipping its
 * isHidden bool, so a disabled animator still plays the change.
 */
using UnityEngine;

public class slideBtnScript : MonoBehaviour {

    // Use this for initialization
    public Animator contentPanelAnimator;
     
      
    void Start() {
	
		Vector3 currentPosition = this.gameObject.transform.position;
		currentPosition.y = 129;
		this.gameObject.transform.position=currentPosition;
	
    }
	
	
  void Update() {

	 
  }
	
    public void ToggleMenu() {

        contentPanelAnimator.enabled = true;
        bool isHidden = contentPanelAnimator.GetBool("isHidden");
        contentPanelAnimator.SetBool("isHidden", !isHidden);


    } // end of function


}
