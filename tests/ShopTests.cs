/*
 * Checks the shop popup: the items it lists and their prices, and that a purchase grants only
 * after billing marks the product as paid. It also covers the 999 limit on the bomb count, ad
 * removal saving its flag and hiding the banners, purchases made on the map updating the map's
 * count, and restore bringing back only the ad removal.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ShopTests {
	/// <summary>
	/// Runs 1.1 s after the boot before opening the shop, so the item data the tests read is
	/// already in place.
	/// </summary>
	static Popup_Shop OpenShop() {
		Scenes.Boot();
		Host.Run(1.1f);
		Play.Popup("Popup_Shop");
		return Popup_Shop.Instance;
	}
	static string Item(string item, string label) {
		return GameObject.Find(item).transform.Find(label).GetComponent<UnityEngine.UI.Text>().text;
	}

	[Fact]
	public void ShopShowsTheBombsTheOffersTheirPricesAndItsPages() {
		Popup_Shop shop = OpenShop();
		Assert.Equal("3", Play.Text("Itemqty"));
		Assert.True(Play.Shown("RemoveAds"));
		Assert.False(Play.Shown("Restore"));
		// The 30 pack shows a bonus of 5, which is why buying it grants 35 bombs in the next test.
		Assert.Equal(new[] { "10個", "¥120", "30個", "5", "¥360", "¥240" }, new[] { Item("Item_bom_10", "Info"), Item("Item_bom_10", "Price"),
			Item("Item_bom_30", "Info"), Item("Item_bom_30", "BonusInfo"), Item("Item_bom_30", "Price"), Item("RemoveAds", "Price") });
		Assert.False(GameObject.Find("Item_bom_10").transform.Find("Bonus").gameObject.activeSelf);
		Assert.True(GameObject.Find("Item_bom_30").transform.Find("Bonus").gameObject.activeSelf);
		shop.Call_terms_of_use();
		Assert.EndsWith("/RulesOnUse.html", Play.Url);
		shop.Call_Trading_method();
		Assert.EndsWith("/DispBaseOnSpeTrade.html", Play.Url);
	}

	[Fact]
	public void OnlyPaidPurchasesGrantAndTheShopRefusesAnEmptyIdOrOver999Bombs() {
		Popup_Shop shop = OpenShop();
		// Neither product is marked as paid yet, so both calls change nothing.
		shop.Purchase_ItemBom("bom_30");
		shop.Purchase_RemoveAds();
		Assert.Equal(GlobalData.BomCount, Play.Bombs);
		Assert.True(AdsManager.instance.AdsViewFlg);

		Store.Billing.MarkPaid("bom_30");
		shop.Purchase_ItemBom("bom_30");
		// 30 bombs plus the bonus of 5 gives 35.
		Assert.Equal(GlobalData.BomCount + 35, Play.Bombs);
		Assert.Equal((GlobalData.BomCount + 35).ToString(), Play.Text("Itemqty"));
		shop.Purchase_ItemBom(string.Empty);
		// An empty product id is refused and logs a line starting with "Error: ".
		Assert.Contains(Host.Logs, l => l.StartsWith("Error: "));
		PlayerPrefs.SetInt("BomCount", 1000);
		shop.Purchase_ItemBom("bom_30");
		// At 1000 bombs the purchase is refused, while at 999 it goes through and gives 999 + 35 =
		// 1034, so the limit is checked on the count before adding.
		Assert.Equal(1000, Play.Bombs);
		PlayerPrefs.SetInt("BomCount", 999);
		shop.Purchase_ItemBom("bom_30");
		Assert.Equal(1034, Play.Bombs);

		Store.Billing.MarkPaid("remove_ads");
		shop.Purchase_RemoveAds();
		Assert.False(AdsManager.instance.AdsViewFlg);
		Assert.Equal(0, PlayerPrefs.GetInt("AdsViewFlg"));
		Assert.False(Play.Shown("RemoveAds"));
		// Paid ad removal saves AdsViewFlg as 0, removes the RemoveAds item and leaves no banner
		// shown.
		Assert.DoesNotContain(BannerView.Instances, b => b.Shown);
	}

	[Fact]
	public void BombsBoughtOnTheMapShowInItsCount() {
		OpenShop();
		Play.Scene("LevelSelect");
		Play.Popup("Popup_Shop");
		Store.Billing.MarkPaid("bom_30");
		Popup_Shop.Instance.Purchase_ItemBom("bom_30");
		Assert.Equal((GlobalData.BomCount + 35).ToString(), Play.Text("Item_Bom"));
	}

	[Fact]
	public void RestoreBringsBackTheAdRemovalOnly() {
		Popup_Shop shop = OpenShop();
		// With nothing paid, restore leaves ads on.
		shop.Button_RestorePurchases();
		Assert.True(AdsManager.instance.AdsViewFlg);
		Store.Billing.MarkPaid("bom_10");
		Store.Billing.MarkPaid("remove_ads");
		shop.Button_RestorePurchases();
		Assert.False(AdsManager.instance.AdsViewFlg);
		// With both products paid, restore turns ads off but grants no bombs for bom_10.
		Assert.Equal(GlobalData.BomCount, Play.Bombs);
	}
}
