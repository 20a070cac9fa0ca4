// Plain stand-in for the Chartboost ad plug-in's example component: no ad network is reached.
using UnityEngine;

public class ChartboostExample : MonoBehaviour
{
	public bool hackToshowOnGameOver;

	/// <summary>Shows one interstitial when asked, then clears the request.</summary>
	void Update()
	{
		if (hackToshowOnGameOver)
		{
			hackToshowOnGameOver = false;
			print("[Chartboost stand-in] interstitial shown");
		}
	}
}
