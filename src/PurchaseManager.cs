/*
 * Sends purchases to the store and applies the paid ones. The ad removal product turns ads off,
 * each bomb product adds its count to the saved BomCount, and the open shop and map views refresh.
 * Restore sends only the ad removal back through the same handler. A second instance destroys
 * itself in Awake, so one survives scene loads.
 */
using UnityEngine;

/// <summary>
/// Purchases and their restore through the store; kept across scenes.
/// </summary>
public class PurchaseManager : MonoBehaviour {
	[System.Serializable]
	public class C_BomProduct {
		public string productID = string.Empty;
		public int count = 0;	// ボーナスを含む
	}

	private const string RemoveAdsID = "remove_ads";

	[SerializeField] private C_BomProduct[] BomProducts;

	private static PurchaseManager myInstance;

	public static PurchaseManager Instance {
		get{ return myInstance;}
	}

	void Awake() {
		if (myInstance != null) {
			Destroy (gameObject);
			return;
		}else{
			myInstance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	public void BuyProductID(string productId) {
		Store.Billing.Purchase(productId, PurchaseResult);
	}

	// Only the ad removal comes back; bombs are used up.
	public void RestorePurchases() {
		Store.Billing.Restore(productId => {
			if (productId == RemoveAdsID) {
				PurchaseResult(productId, true);
			}
		});
	}

	public string localizedPriceString(string productId) {
		return Store.Billing.GetPrice(productId);
	}

	private void PurchaseResult(string productId, bool paid) {
		// An unpaid result is only logged and changes nothing.
		if (!paid) {
			Debug.Log("Purchase not paid: " + productId);
			return;
		}
		if (productId == RemoveAdsID) {
			AdsManager.instance.Set_AdsView(false);
			AdsViewSeting.Instance.adsDontView();
		}
		foreach (C_BomProduct product in BomProducts) {
			if (product.productID == productId) {
				// With nothing saved, a paid bom_30 gives 3 + 35 = 38. The count is saved right
				// away.
				Utilities.PlayerPrefs.SetInt("BomCount", Utilities.PlayerPrefs.GetInt("BomCount", GlobalData.BomCount) + product.count);
				Utilities.PlayerPrefs.Flush();
			}
		}
		if (Popup_Shop.Instance) {
			Popup_Shop.Instance.Refresh_Item();
			Popup_Shop.Instance.Refresh_RemoveAds();
		}
		if (MapItem_Manager.Instance) {
			MapItem_Manager.Instance.ItemView_Bom();
		}
	}
}
