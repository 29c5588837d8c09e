/*
 * Shop popup that, when opened, registers itself as the static instance, shows the saved bomb
 * count, and shows the remove-ads button only while ads are enabled. The purchase and restore
 * buttons set ShowIntersView and pass product IDs to PurchaseManager, and the legal-info buttons
 * open web pages.
 */
using UnityEngine;
using Utilities;
using UnityEngine.UI;
public class Popup_Shop : Popup_Main
{
	static Popup_Shop myInstance;
	
	public static Popup_Shop Instance {
		get{ return myInstance;}
	}

	[SerializeField]
	private Text text_Itemqty;
	
	[SerializeField]
	private GameObject goRemoveAds;
	[SerializeField]
	private GameObject goRestorePurchases;

	//**********************************
	protected override void Vi_PopUp_Open()
	{
		myInstance = this;
		Refresh_Item();
		Refresh_RemoveAds();
		// The restore button is hidden on every opening.
		goRestorePurchases.SetActive(false);
	}
	
	public void Refresh_Item()
	{
		// Uses GlobalData.BomCount when no count is saved.
		text_Itemqty.text = Utilities.PlayerPrefs.GetInt("BomCount", GlobalData.BomCount).ToString();
	}
	public void Refresh_RemoveAds()
	{
		if(AdsManager.instance.AdsViewFlg)
		{
			goRemoveAds.SetActive(true);
		}else {
			goRemoveAds.SetActive(false);
		}
	}

	//**********************************
	// 利用規約
	//**********************************
	public void Call_terms_of_use()
	{
		AdsViewSeting.Instance.ShowIntersView = true;
		Application.OpenURL ("https://publisher.example/smartphone_app/RulesOnUse.html");

	}

	//**********************************
	// 特商法表示
	//**********************************
	public void Call_Trading_method()
	{
		AdsViewSeting.Instance.ShowIntersView = true;
		Application.OpenURL ("https://publisher.example/smartphone_app/DispBaseOnSpeTrade.html");
	}
	
	//**********************************
	// 購入記録を復元
	//**********************************
	public void Button_RestorePurchases() {
		AdsViewSeting.Instance.ShowIntersView = true;
		PurchaseManager.Instance.RestorePurchases();
    }
	
	//**********************************
	// 購入
	//**********************************
	// 広告削除
	public void Purchase_RemoveAds()
	{
		AdsViewSeting.Instance.ShowIntersView = true;
		PurchaseManager.Instance.BuyProductID("remove_ads");
	}
	
	public void Purchase_ItemBom(string mitem_ID)
	{
		// Only the empty string is rejected here; a null ID does not equal string.Empty and goes
		// on to the purchase.
		if(string.Empty == mitem_ID)
		{
			Debug.LogError("アイテムIDがセットされていません");
			return;
		}
		
		// A count of 1000 or more blocks the purchase without any message, while 999 still allows
		// it.
		if(Utilities.PlayerPrefs.GetInt( "BomCount", GlobalData.BomCount) > 999)
		{
			return;
		}

		AdsViewSeting.Instance.ShowIntersView = true;
		PurchaseManager.Instance.BuyProductID(mitem_ID);
	}
}
