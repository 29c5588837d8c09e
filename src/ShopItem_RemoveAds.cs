/*
 * Price-only shop entry: it shows no item details, and its label gets the localized store price
 * for ItemID.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem_RemoveAds : ShopItem {
	
	[SerializeField]Text moneyInfo;
	[SerializeField]int moneyqty;

	protected override void Vi_Set_ItemData()
	{
	}

	protected override void Vi_Set_moneyData(){

		moneyInfo.text = "0";

		moneyInfo.text = PurchaseManager.Instance.localizedPriceString(ItemID);
	}

}
