using System.Collections;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class AdsTests {
	static bool[] Banners() { return BannerView.Instances.Select(b => b.Shown).ToArray(); }

	[Fact]
	public void EachSceneShowsItsBannerOneSecondAfterLoading() {
		Scenes.Boot();
		Host.Run(0.9f);
		Assert.Equal(new[] { false, false }, Banners());
		Host.Run(0.2f);
		Assert.Equal(new[] { true, false }, Banners());
		foreach (var scene in new[] { ("LevelSelect", true, false), ("AdvScene", false, false), ("GameScene", true, false), ("SaveScene", false, true) }) {
			Play.Scene(scene.Item1);
			Host.Run(1f);
			Assert.Equal(new[] { scene.Item2, scene.Item3 }, Banners());
		}
	}

	[Fact]
	public void WithAdsOffNoSceneShowsABanner() {
		Scenes.Install(SystemLanguage.Japanese);
		PlayerPrefs.SetInt("AdsViewFlg", 2);
		Host.LoadScene("HomeScene");
		Host.Run(1.2f);
		Assert.False(AdsManager.instance.AdsViewFlg);
		Play.Scene("SaveScene");
		Host.Run(1.2f);
		Assert.Equal(new[] { false, false }, Banners());
	}

	[Fact]
	public void AdsPreferenceIsSavedAndReadBack() {
		Scenes.Boot();
		Assert.Equal(1, PlayerPrefs.GetInt("AdsViewFlg"));
		Assert.True(AdsManager.instance.AdsViewFlg);
		AdsManager.instance.Set_AdsView(false);
		Assert.Equal(0, PlayerPrefs.GetInt("AdsViewFlg"));
		Assert.False(AdsManager.instance.AdsViewFlg);
		AdsManager.instance.Set_AdsView(true);
		Assert.Equal(1, PlayerPrefs.GetInt("AdsViewFlg"));
	}

	[Fact]
	public void ComingBackToTheAppShowsTheInterstitialUnlessAButtonLeftIt() {
		Scenes.Boot();
		Host.Frame(0.1f);
		InterstitialAd first = InterstitialAd.Instances.Single();
		Host.Pause(true);
		Host.Pause(false);
		Assert.True(first.Shown);
		first.Dismiss();
		Assert.True(first.Destroyed);
		InterstitialAd second = InterstitialAd.Instances.Last();
		Assert.True(second.IsLoaded());

		Play.Popup("Popup_HomeMenu");
		Play.One<Popup_HomeMenu>().Mail();
		Host.Pause(true);
		Host.Pause(false);
		Assert.False(second.Shown);
		Assert.False(AdsViewSeting.Instance.ShowIntersView);
		Host.Pause(false);	// no pause came first: nothing
		Assert.False(second.Shown);
	}

	[Fact]
	public void InterstitialNotLoadedIsRequestedAgainAndAdsOffNeverShowIt() {
		Scenes.Boot();
		AdsManager.instance.Android_admob_Interstitial = string.Empty;
		Host.Frame(0.1f);
		Assert.False(InterstitialAd.Instances.Single().IsLoaded());
		Host.Pause(true);
		Host.Pause(false);
		Assert.Equal(2, InterstitialAd.Instances.Count);
		Assert.True(InterstitialAd.Instances[0].Destroyed);

		AdsManager.instance.Android_admob_Interstitial = "ca-app-pub-0000000000000000/0000000003";
		AdsManager.instance.ctrlShowInters();
		AdsManager.instance.Set_AdsView(false);
		Host.Pause(true);
		Host.Pause(false);
		Assert.DoesNotContain(InterstitialAd.Instances, ad => ad.Shown);
	}

	[Fact]
	public void RewardVideoGrantsOneBombOnlyWhenPlayedForTheReward() {
		Scenes.Boot();
		Host.Frame(0.1f);
		Play.Popup("Popup_Movi");
		Popup_Movi.Instance.PlayMovi();
		Assert.Equal(GlobalData.BomCount + 1, Play.Bombs);
		Assert.True(Popup_Movi.Instance.PopupEndObj.activeSelf);
		Assert.False(Popup_Movi.Instance.PopupStartObj.activeSelf);
		Assert.True(AdsManager.instance.CheckShowVideo());

		AdsManager.instance.ctrlShowVideo();
		Assert.Equal(GlobalData.BomCount + 1, Play.Bombs);
		AdsManager.instance.MoviReward = true;
		AdsManager.instance.gameObject.SendMessage("MovieRewardCallback",
			new ArrayList { (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.FailedPlaying, "adfurikun-app-0001", "key" });
		Assert.Equal(GlobalData.BomCount + 1, Play.Bombs);
		Assert.True(AdsManager.instance.CheckShowVideo());
	}

	[Fact]
	public void DebugModeGrantsWithoutAMovie() {
		Scenes.Boot();
		Host.Frame(0.1f);
		Play.Popup("Popup_Movi");
		GlobalData.Debug_ModeFlg = true;
		try { Popup_Movi.Instance.PlayMovi(); } finally { GlobalData.Debug_ModeFlg = false; }
		Assert.Equal(GlobalData.BomCount + 1, Play.Bombs);
		Assert.False(AdsViewSeting.Instance.ShowIntersView);
	}
}
