// Plain stand-in for the store's in-app purchase plug-in. It answers unpaid: it never reports a
// purchase by itself, so the listener hears only what a test's own call tells it.
using UnityEngine;

namespace Craneballs.InAppPurchase {

	public class Purchase {
		public string id;
		public string formattedPrice;
		public override string ToString () { return id; }
	}

	public interface IPurchaseListnerer {
		void PurchaseBought (string transactionID, Purchase purchase, int productQuantity, double timestamp);
		void PurchaseRestored (string transactionID, string originalTransactionID, Purchase purchase, int productQuantity, double timestamp);
		void PurchaseCancelled (Purchase purchase, int productQuantity, double timestamp);
		void PurchaseFailed (int errorCode, string errorDescription, Purchase purchase, int productQuantity, double timestamp);
		void PurchaseNotVerified (Purchase purchase, int productQuantity, double timestamp);
	}

	public class PurchaseController : MonoBehaviour {
		/// <summary>The products, filled by the scene.</summary>
		public Purchase[] purchases = new Purchase[0];
		IPurchaseListnerer listener;

		public void SetPurchaseListener (IPurchaseListnerer purchaseListener) {
			listener = purchaseListener;
			Debug.Log("Store: listener " + listener);
		}

		public Purchase GetPurchaseByID (string id) {
			return System.Array.Find(purchases, p => p.id == id);
		}
	}
}
