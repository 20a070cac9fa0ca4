using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bonus notifier. When a script sets startLerpingFlag, it lerps onto the screen and back, then
/// clears the flag.
/// </summary>
public class LerpOnSpacebarScript : MonoBehaviour {

	public static Text bonusnotifierTxt;
	public static bool startLerpingFlag;
	public Vector3 onScreenPosition;
	public float lerpTime = 0.5f;
	public float stayTime = 1f;
	Vector3 offScreenPosition;
	float lerpingFor;

	void Start () {
		bonusnotifierTxt = GetComponent<Text>();
		offScreenPosition = transform.position;
		startLerpingFlag = false;
	}

	void Update () {
		if(!startLerpingFlag){
			return;
		}
		// In, stay on screen, then out.
		lerpingFor += Time.deltaTime;
		if(lerpingFor < lerpTime){
			transform.position = Vector3.Lerp(offScreenPosition, onScreenPosition, lerpingFor / lerpTime);
		}else if(lerpingFor < lerpTime + stayTime){
			transform.position = onScreenPosition;
		}else if(lerpingFor < 2 * lerpTime + stayTime){
			transform.position = Vector3.Lerp(onScreenPosition, offScreenPosition, (lerpingFor - lerpTime - stayTime) / lerpTime);
		}else{
			transform.position = offScreenPosition;
			lerpingFor = 0;
			startLerpingFlag = false;
		}
	}
}
