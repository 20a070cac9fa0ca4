using UnityEngine;

/// <summary>
/// Starts the purchases of the paid levels and the ad remover. progressBar adds it on the loading
/// screen; the products are the ones the rest of the code checks in the inventory.
/// </summary>
public class purchaseManager : MonoBehaviour {

	public static void buyLevel5(){
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.garvoria.monkeyvsbanana.product1");
	}

	public static void buyLevel6(){
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.garvoria.monkeyvsbanana.product2");
	}

	public static void buyAdRemover(){
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase("com.garvoria.monkeyvsbanana.product3");
	}
}
