using UnityEngine;

/// <summary>
/// The quiz clock: playTime is the whole seconds since the level started.
/// </summary>
public class Timer : MonoBehaviour {

	public int playTime;
	int startTime;

	void Start () {
		startTime = (int)Time.time;
	}

	void Update () {
		playTime = (int)(Time.time - startTime);
	}
}
