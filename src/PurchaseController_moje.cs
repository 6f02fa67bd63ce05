/*
 * Bridges an in-app purchase library to game state. Start finds the library's controller object,
 * registers this as its listener and sets Menu.inAppyAppleNacteny. Bought and restored purchases
 * go through NastavInAppy, which updates encrypted player prefs by product id and refreshes the
 * menu's purchase GUI; cancelled, failed and unverified ones are only logged. Awake keeps the
 * object across scene loads.
 */
using UnityEngine;

using Craneballs.InAppPurchase;

public class PurchaseController_moje : MonoBehaviour, IPurchaseListnerer {
	
	private PurchaseController purchaseController;
	
	void Awake () {
		DontDestroyOnLoad(transform.gameObject);
	}
	// Use this for initialization
	public void Start () {
		// GameObject.Find returns null when the named object is absent, so the controller must
		// exist in the scene by Start.
		purchaseController = GameObject.Find ("CraneballsInAppPurchaseController").GetComponent <PurchaseController> ();
		// IPurchaseListnerer
		purchaseController.SetPurchaseListener (this);
		Menu.inAppyAppleNacteny = true;
	}
	
	private void NastavInAppy(string id) {
		// Matching is case-insensitive through ToLower; an unknown id changes no prefs but still
		// refreshes the menu GUI.
		switch (id.ToLower()) {
		case "com.elvomex.goat.addseconds":
			// Each addseconds purchase adds 10 to both the purchase counter and the stored Cas
			// value, so a Cas of 25 becomes 35.
			EncryptedPlayerPrefs.SetInt ("inAPP_addSeconds", EncryptedPlayerPrefs.GetInt("inAPP_addSeconds") + 10);
			EncryptedPlayerPrefs.SetFloat("Cas", EncryptedPlayerPrefs.GetFloat("Cas") + 10);
			break;
		case "com.elvomex.goat.boosttime":
			EncryptedPlayerPrefs.SetInt ("inAPP_boostTime", 1);
			break;
		case "com.elvomex.goat.removeads":
			// Ads are hidden at once through AdMob_moje on the main camera, as well as flagged in
			// prefs.
			Camera.main.GetComponent<AdMob_moje> ().SchovejReklamu_admob (true);
			EncryptedPlayerPrefs.SetInt ("inAPP_removeAds", 1);
			break;
		}
		Camera.main.GetComponent<Menu>().NactiInAppyGUIKontrola();
	}
	
	// ------------------------------ IPurchaseListnerer
	#region transactions
	public void PurchaseBought(string transactionID, Purchase purchase, int productQuantity, double timestamp)
	{
		NastavInAppy(purchase.id);
		Debug.Log(string.Format("Bought - transactionID: {0}, purchase: {1}, productQuantity: {2}, timestamp: {3}", transactionID, purchase, productQuantity, timestamp));
	}
	
	public void PurchaseRestored(string transactionID, string originalTransactionID, Purchase purchase, int productQuantity, double timestamp)
	{
		// Consumable seconds are granted only when bought, never on restore
		if (purchase.id.ToLower() != "com.elvomex.goat.addseconds") {
			NastavInAppy(purchase.id);
		}
		Debug.Log(string.Format("Restored - transactionID: {0}, originalTransactionID: {1}, purchase: {2}, productQuantity: {3}, timestamp: {4}", transactionID, originalTransactionID, purchase, productQuantity, timestamp));
	}
	
	public void PurchaseCancelled(Purchase purchase, int productQuantity, double timestamp)
	{
		Debug.Log(string.Format("Cancelled - purchase: {0}, productQuantity: {1}, timestamp: {2}", purchase, productQuantity, timestamp));
	}
	
	public void PurchaseFailed(int errorCode, string errorDescription, Purchase purchase, int productQuantity, double timestamp)
	{
		Debug.Log(string.Format("Failed - errorCode: {0}, errorDescription: {1}, purchase: {2}, productQuantity: {3}, timestamp: {4}", errorCode, errorDescription, purchase, productQuantity, timestamp));
	}
	
	public void PurchaseNotVerified(Purchase purchase, int productQuantity, double timestamp)
	{
		Debug.Log(string.Format("Not verified - purchase: {0}, productQuantity: {1}, timestamp: {2}", purchase, productQuantity, timestamp));
	}
	#endregion 
}
