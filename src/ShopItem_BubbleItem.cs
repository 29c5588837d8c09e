/*
 * Shows a bundle's quantity, an optional bonus badge and the store price for its ItemID.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem_BubbleItem : ShopItem {
	
	[SerializeField]Text ItemInfo;
	[SerializeField]GameObject BonusObj;
	[SerializeField]Text BonusInfo;
	[SerializeField]Text moneyInfo;
	
	[SerializeField]int Itemqty;
	[SerializeField] int Bonusqty;
	[SerializeField]int moneyqty;

	protected override void Vi_Set_ItemData()
	{
		ItemInfo.text = Itemqty.ToString()  + "個";
		// The badge is shown only for a positive bonus, but its text is set either way.
		if(0 < Bonusqty){
			BonusObj.SetActive(true);
			BonusInfo.text = Bonusqty.ToString();
		}else{
			BonusObj.SetActive(false);
			BonusInfo.text = Bonusqty.ToString();
			
		}
	}

	protected override void Vi_Set_moneyData(){

		moneyInfo.text = "0";

		moneyInfo.text = PurchaseManager.Instance.localizedPriceString(ItemID);
	}

}
