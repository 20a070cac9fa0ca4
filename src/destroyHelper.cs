using UnityEngine;

public class destroyHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDestroy () {
	
	}
	
	
	void destroyIt()
	{
	
	
	// Removes only this component, not its GameObject.
	Destroy(this); 
	
	
	
	}
	/// <summary>
	/// Destroying a component removes just that component. This helper follows after 5 s.
	/// </summary>
	void destroyArrow(Rigidbody2D arrowRef)
	{
	
		Destroy(arrowRef);
		 
		this.Invoke("destroyIt", 5.0f);
	
	}
	
	
	void destroyBanana(banana bananaRef)
	{
	
	Destroy(bananaRef);
	
	}
	
	
	void destroyMonkey(Player monkeyRef)
	{
	
	 Destroy(monkeyRef);
	
	}
}
