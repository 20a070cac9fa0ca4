/*
 * When the left mouse button goes down, casts a ray from the main camera through the cursor. If it
 * hits a collider tagged monkeyAngrey whose Player is flying without the banana, that Player is
 * marked caught, its animation state is set and it is destroyed later.
 */
using UnityEngine;

public class rayCastDetector : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	private GameObject monkey;

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown (0)) {
						
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);
						
			if(Physics.Raycast(ray,out hit))
			{
				if(hit.collider.tag == "monkeyAngrey")
				{
				Player player = hit.collider.GetComponent<Player>();

				if(player.isFlying && !player.isMonekeyGotBanana)
				{
					player.isMonekeyCaught = true;
					BoxCollider boxCol = hit.collider.GetComponent<BoxCollider>();
					// With its box collider off, later click raycasts no longer hit the monkey
					// through that collider during the five seconds before it is destroyed.
					boxCol.enabled = false;
					
					player.animator.SetInteger("AnimState",-1);

					Destroy(hit.collider.gameObject, 5.0f);
				}
				}
			}
				}
		
	}

	void destroyTheMonkey(GameObject gameObject)
	{
		Player player = hit.collider.GetComponent<Player> ();

		player.animator.SetInteger ("AnimState", -1);
	}
}
