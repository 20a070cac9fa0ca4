/*
 * Each public method prints a label and passes one fixed product id to
 * GameBillingManagerExample.purchase, so each can be bound to its own purchase button.
 */
using UnityEngine;

public class purcahseScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	public void AddCoinPack1(){
	
	print( "AddCoinPack1");
	GameBillingManagerExample.purchase("item1id");
	}
	
	public void AddCoinPack2(){
	
	print( "AddCoinPack2");
	GameBillingManagerExample.purchase("abc1");
	}
	
	public void AddCoinPack3(){
	
	print( "AddCoinPack3");
	GameBillingManagerExample.purchase("currency_muffin");
	}
	
	
	
	public void Boost(){
	
	print( "AddCoinPack1");
	GameBillingManagerExample.purchase("muffins_1000");
	}
	
}
