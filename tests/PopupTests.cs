/*
 * Checks the popup manager and its popups. Each name opens its popup with the background shown,
 * and closing destroys a created popup but only hides one that lives in the scene. A second popup
 * is refused while one is open, and the shop is refused when offline. The home menu, help pages,
 * stage lock, review, sharing and ad-debug popups each get a test of their own.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PopupTests {
	[Fact]
	public void EachNameOpensItsPopupAndClosingDestroysItAndClearsTheBackground() {
		Scenes.Boot();
		// Each pass opens and then closes one popup, so the next open starts from an empty view.
		foreach (string name in new[] { "Popup_Movi", "Popup_Shop", "Popup_Help", "Popup_AdvDebug", "Popup_Review", "Popup_SNS" }) {
			Play.Popup(name);
			Popup_Main popup = Object.FindObjectsOfType<Popup_Main>().Single(p => p.name == name);
			Assert.True(popup.PopupObj.activeSelf && Popup_Manager.Instance.Background.activeSelf);
			popup.PopUp_Cloas();
			Host.Run(0.5f);
			Assert.False(popup);
			// Closing clears PopUpView as well as hiding the background, which is what lets the
			// next popup open.
			Assert.False(Popup_Manager.Instance.PopUpView || Popup_Manager.Instance.Background.activeSelf);
		}
	}

	[Fact]
	public void OnlyOnePopupAtATimeAndScenePopupsAreOnlyHidden() {
		Scenes.Boot();
		Play.Popup("Popup_HomeMenu");
		Play.Popup("Popup_Help");
		// Help was requested while the home menu was open, so no help popup was created.
		Assert.Empty(Object.FindObjectsOfType<Popup_Help>());
		Popup_HomeMenu menu = Play.One<Popup_HomeMenu>();
		menu.PopUp_Cloas();
		Host.Run(0.5f);
		// The menu lives in the scene, so closing it only hides its PopupObj and does not destroy
		// it.
		Assert.True(menu);
		Assert.False(menu.PopupObj.activeSelf);
		Assert.False(Popup_Manager.Instance.PopUpView);
	}

	[Fact]
	public void OfflineTheShopStaysShut() {
		Scenes.Boot();
		// With no network reachability the shop popup is never created and the view stays free.
		Application.internetReachability = NetworkReachability.NotReachable;
		Play.Popup("Popup_Shop");
		Assert.Empty(Object.FindObjectsOfType<Popup_Shop>());
		Assert.False(Popup_Manager.Instance.PopUpView);
	}

	[Fact]
	public void HomeMenuButtonsOpenTheirPagesAndShareInTheLanguage() {
		Scenes.Boot(SystemLanguage.Japanese);
		Play.Popup("Popup_HomeMenu");
		Popup_HomeMenu menu = Play.One<Popup_HomeMenu>();
		menu.Revue();
		Assert.Equal("market://details?id=com.example.bubble", Play.Url);
		menu.ThisMyGame();
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Developer", Play.Url);
		menu.Mail();
		Assert.Equal("mailto:support@example.com", Play.Url);
		menu.Push_SNS();
		// The share text comes from the Japanese row and the link ends with the escaped language
		// parameter; sharing also sets the flag that shows an interstitial ad.
		Assert.StartsWith("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString("なにこの童話バブルゲーム！"), Play.Url);
		Assert.EndsWith("%26hl%3Dja", Play.Url);
		Assert.True(AdsViewSeting.Instance.ShowIntersView);
		menu.OpenStaff();
		Assert.True(Play.Shown("Staff"));
		// Opening the staff page hides both the menu background and the settings button.
		Assert.False(Play.Shown("MenuBackground") || Play.Shown("SettingButtonS"));
	}

	[Fact]
	public void HelpPagesMoveOneAtATimeAndHideTheButtonsAtTheEnds() {
		Scenes.Boot();
		Play.Popup("Popup_Help");
		Popup_Help help = Play.One<Popup_Help>();
		Assert.False(help.goButtonBack.activeSelf);
		help.Next();
		Host.Run(0.6f);
		// Each page is 581 units wide, so page two sits at -581 and page three at -1162.
		Assert.Equal(-581f, help.MoveObj.transform.localPosition.x);
		Assert.True(help.goButtonBack.activeSelf && help.goButtonNext.activeSelf);
		help.Next();
		// Two Nexts in a row stop at -1162, the last page, so the view never moves past the end
		// and the Next button hides there.
		help.Next();
		Host.Run(0.6f);
		Assert.Equal(-1162f, help.MoveObj.transform.localPosition.x);
		Assert.False(help.goButtonNext.activeSelf);
		help.Back();
		Host.Run(0.6f);
		Assert.Equal(-581f, help.MoveObj.transform.localPosition.x);
		// Back moves one page, and no iTween is left alive once the moves end.
		Assert.Empty(Object.FindObjectsOfType<iTween>());
	}

	[Fact]
	public void StageLockUnlocksWithEnoughStarsAndThenOpensPlay() {
		Scenes.Boot();
		Play.Scene("LevelSelect");
		LevelSelectController.QueuedLevel = 7;
		GlobalData.StageReleaseLevel = 30;
		// 29 stars against a release level of 30 leaves the OK button disabled and greyed, with
		// its red channel at 100/255.
		GlobalData.StageStarCount = 29;
		Play.Popup("Popup_StageLock");
		Popup_StageLock stageLock = Play.One<Popup_StageLock>();
		Assert.False(GameObject.Find("ButtonOK").GetComponent<UnityEngine.UI.Button>().enabled);
		Assert.Equal(100f / 255f, GameObject.Find("ButtonOK").GetComponent<UnityEngine.UI.Image>().color.r);
		stageLock.coll_ButtonOK();
		Host.Run(0.5f);
		// With OK disabled, the press does nothing: the popup stays open and no StageLock_7 key is
		// saved.
		Assert.True(stageLock.PopupObj.activeSelf);
		Assert.False(PlayerPrefs.HasKey("StageLock_7"));
		stageLock.PopUp_Cloas();
		Host.Run(0.5f);
		Assert.False(Play.One<Popup_Play>().PopupObj.activeSelf);

		// With 30 stars, equal to the release level, OK is enabled; pressing it saves StageLock_7
		// = 1, hides the lock and shows the play popup for stage 7.
		GlobalData.StageStarCount = 30;
		Play.Popup("Popup_StageLock");
		Assert.Equal("7", Play.Text("StageNo"));
		Assert.True(GameObject.Find("ButtonOK").GetComponent<UnityEngine.UI.Button>().enabled);
		stageLock.coll_ButtonOK();
		Host.Run(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("StageLock_7"));
		Assert.False(stageLock.PopupObj.activeSelf);
		Assert.True(Play.One<Popup_Play>().PopupObj.activeSelf);
	}

	[Fact]
	public void ReviewPopupClearsItsFlagAndOpensTheStorePage() {
		Scenes.Boot();
		PlayerPrefs.SetInt("ReviewPopUp", 1);
		Play.Popup("Popup_Review");
		// Opening the review popup is enough to reset ReviewPopUp to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("ReviewPopUp"));
		Play.One<Popup_Review>().ClickRevuw();
		Host.Run(0.5f);
		Assert.Equal("market://details?id=com.example.bubble", Play.Url);
		Assert.Empty(Object.FindObjectsOfType<Popup_Review>());
	}

	[Fact]
	public void SharingThenComingBackGrantsOneBombOnce() {
		Scenes.Boot(SystemLanguage.English);
		LevelSelectController.QueuedLevel = 2;
		Play.Scene("LevelSelect");
		Play.Popup("Popup_SNS");
		// A pause and resume before sharing grants nothing.
		Host.Pause(true);
		Host.Pause(false);
		Assert.Equal(GlobalData.BomCount, Play.Bombs);
		Popup_SNS sns = Play.One<Popup_SNS>();
		sns.Call_SNS();
		Assert.Contains(System.Uri.EscapeDataString("[BubbleMea] Stage2 conquer!! "), Play.Url);
		// After sharing, the first return from a pause grants one bomb and clears SNSPush; the
		// second pause round grants no more.
		Host.Pause(true);
		Host.Pause(false);
		Host.Pause(true);
		Host.Pause(false);
		Assert.Equal(GlobalData.BomCount + 1, Play.Bombs);
		Assert.Equal(0, PlayerPrefs.GetInt("SNSPush", 1));
		Assert.Equal((GlobalData.BomCount + 1).ToString(), Play.Text("Item_Bom"));
		Assert.True(sns.PopupEndObj.activeSelf);
	}

	[Fact]
	public void AdvDebugIsOnOnlyWhileItsPopupIsOpen() {
		Scenes.Boot();
		Play.Popup("Popup_AdvDebug");
		// Adv_Debug is true only between opening and closing this popup.
		Assert.True(GlobalData.Adv_Debug);
		Play.One<Popup_Adv>().PopUp_Cloas();
		Assert.False(GlobalData.Adv_Debug);
	}
}
