// The scenes and prefabs of the game as their Unity files would hold them, written in code for
// the stand-in player (stubs/Host.cs): objects, components, serialized fields, popup clips,
// blank sprites and sound clips, the ad ids and the store's prices.
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public static class Scenes {
	/// <summary>
	/// The fonts, logos and button sprites are shared static objects, so a localization component
	/// can be checked by which of these references it now holds.
	/// </summary>
	public static readonly Font FontJp = new Font { name = "Font_jp" };
	public static readonly Font FontChT = new Font { name = "Font_ChT" };
	public static readonly Sprite LogoJp = new Sprite { name = "Logo_jp" };
	public static readonly Sprite LogoEn = new Sprite { name = "Logo_en" };
	public static readonly Sprite ButtonOn = new Sprite { name = "Button_on" };
	public static readonly Sprite ButtonOff = new Sprite { name = "Button_off" };

	// A fresh install on a device in this language, started on HomeScene.
	public static void Boot(SystemLanguage language = SystemLanguage.Japanese) {
		// Install comes first because it resets the host and registers the scene factories that
		// LoadScene looks up.
		Install(language);
		Host.LoadScene("HomeScene");
	}

	// A fresh install on a device in this language, not started yet.
	public static void Install(SystemLanguage language) {
		// Reset first, so a second install starts from an empty host. The language is set last,
		// once all the scenes and prefabs are known.
		Host.Reset();
		Register();
		Application.systemLanguage = language;
	}

	static void Register() {
		Screen.width = 1080;
		Screen.height = 1920;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// These prices are what PurchaseManager.localizedPriceString gets back from
		// Store.Billing.GetPrice for each product id.
		Store.Billing.SetPrice("bom_10", "¥120");
		Store.Billing.SetPrice("bom_30", "¥360");
		Store.Billing.SetPrice("remove_ads", "¥240");
		// Registers six background sprites, two per index. For bg = 2 they are GamePlay_BG/2 and
		// GamePlay_BG/2.1, each named after its own path.
		for (int bg = 1; bg <= 3; bg++) {
			Host.Asset("GamePlay_BG/" + bg, new Sprite { name = "GamePlay_BG/" + bg });
			Host.Asset("GamePlay_BG/" + bg + ".1", new Sprite { name = "GamePlay_BG/" + bg + ".1" });
		}
		// Each scene is registered as a method that builds its objects, so every load, reloads
		// included, makes fresh objects.
		Host.Scene("HomeScene", HomeScene);
		Host.Scene("LevelSelect", LevelSelect);
		Host.Scene("GameScene", GameScene);
		// SaveScene and AdvScene hold only a camera. AppMainManager.OnLevelWasLoaded moves on from
		// SaveScene to LevelSelect after 3 seconds.
		Host.Scene("SaveScene", () => new GameObject("Main Camera"));
		Host.Scene("AdvScene", () => new GameObject("Main Camera"));
		RegisterPrefabs();
	}

	static void HomeScene() {
		// The kept-across-scenes managers are created only in HomeScene. When HomeScene is loaded
		// again, the new AppMainManager, AudioManager, SocialManager and PurchaseManager see an
		// existing instance in Awake and destroy themselves.
		new GameObject("AppMainManager").AddComponent<AppMainManager>();

		GameObject ads = new GameObject("AdsManager");
		AdfurikunMovieRewardUtility adfuri = ads.AddComponent<AdfurikunMovieRewardUtility>();
		adfuri.config.androidAppID = "adfurikun-app-0001";
		AdsManager manager = ads.AddComponent<AdsManager>();
		// Two banners: the first keeps the class defaults for position and size, the second sits
		// at the top as a medium rectangle.
		manager.Android_admob_Banner = new[] {
			new AdsManager.C_admob_Banner { adUnitId = "ca-app-pub-0000000000000000/0000000001" },
			new AdsManager.C_admob_Banner { adUnitId = "ca-app-pub-0000000000000000/0000000002", Position = AdPosition.Top,
				Size = AdsManager.enumAdmobAdSize.MediumRectangle },
		};
		manager.Android_admob_Interstitial = "ca-app-pub-0000000000000000/0000000003";
		// AdsManager gets the movie reward component that sits on its own object, with the app id
		// set above.
		manager.AdfuriMovie = adfuri;
		ads.AddComponent<AdsViewSeting>();
		ads.AddComponent<VideoReward>();

		new GameObject("LocalizationSetting").AddComponent<LocalizationSetting>()
			.Set("textasset", new TextAsset(Csv())).Set("Font_jp", FontJp).Set("Font_ChT", FontChT);

		GameObject audio = new GameObject("AudioManager");
		// The source is on the AudioManager's own object. The clips carry the names that
		// AudioManager._Play matches against.
		audio.AddComponent<AudioManager>().Set("SE_Source", audio.AddComponent<AudioSource>())
			.Set("SE_Clips", new[] { "SE_ButtonOK", "SE_ButtonNG", "SE_BubbleSwap" }.Select(n => new AudioClip { name = n }).ToArray());

		// AppURL holds three entries in the order SocialManager indexes by language: 0 Japanese, 1
		// English, 2 Traditional Chinese.
		new GameObject("SocialManager").AddComponent<SocialManager>()
			.Set("ShareURL", "https://twitter.com/intent/tweet?text=")
			.Set("AppURL", new[] { "ja", "en", "zh-TW" }.Select(l => "https://play.google.com/store/apps/details?id=com.example.bubble&hl=" + l).ToArray())
			.Set("ReviewURL", "market://details?id=com.example.bubble")
			.Set("MailAddress", "support@example.com");

		// count includes the bonus: bom_30 gives 35, which matches the shop item below (Itemqty 30
		// plus Bonusqty 5).
		new GameObject("PurchaseManager").AddComponent<PurchaseManager>().Set("BomProducts", new[] {
			new PurchaseManager.C_BomProduct { productID = "bom_10", count = 10 },
			new PurchaseManager.C_BomProduct { productID = "bom_30", count = 35 },
		});
		new GameObject("DevConnector").AddComponent<DevConnector>().Set("Android_DevID", "Example+Developer");

		Transform canvas = Canvas();
		// Popups placed in a scene use awakeAct and destroyFlg false, unlike the prefab popups,
		// which are built with both true.
		Popup_HomeMenu menu = Popup<Popup_HomeMenu>("Popup_HomeMenu", canvas, false, false);
		menu.Set("Background", Child("MenuBackground", menu.PopupObj.transform))
			.Set("Staff", Child("Staff", menu.PopupObj.transform))
			.Set("SettingButtonS", Child("SettingButtonS", menu.PopupObj.transform));
		canvas.GetComponent<Popup_Manager>().Set("P_HomeMenu", menu);

		// The language switch sits on its own object, with one Image per language button whose
		// sprite it swaps between ButtonOn and ButtonOff.
		Transform language = Child("Language", canvas).transform;
		language.gameObject.AddComponent<SwitchLocalization_Setting>().Set("ButtonOn", ButtonOn).Set("ButtonOff", ButtonOff)
			.Set("Button_JP", Child("Button_JP", language).AddComponent<Image>())
			.Set("Button_En", Child("Button_En", language).AddComponent<Image>())
			.Set("Button_Ct", Child("Button_Ct", language).AddComponent<Image>());
		// Each text object is named after its SearchTag, so Program.Text can find it by the same
		// tag it is localized with.
		foreach (string tag in new[] { "Home_Play", "Home_Endless", "Home_Help", "Home_Shop" }) {
			GameObject text = Child(tag, canvas);
			text.AddComponent<Text>();
			text.AddComponent<SwitchLocalization_Text>().Set("SearchTag", tag);
		}
		GameObject news = Child("Home_News", canvas);
		news.AddComponent<Text>();
		// The short text is given per language on the component itself rather than taken from the
		// CSV.
		news.AddComponent<SwitchLocalization_ShortText>().Set("Text_JP", "おしらせ").Set("Text_En", "News").Set("Text_Ct", string.Empty);
		GameObject logo = Child("Logo", canvas);
		logo.AddComponent<Image>();
		// Only Japanese and English logo sprites are set.
		logo.AddComponent<SwitchLocalization_Texture>().Set("JapaneseSp", LogoJp).Set("EnglishSp", LogoEn);
	}

	static void LevelSelect() {
		Transform canvas = Canvas();
		Popup_Play play = Popup<Popup_Play>("Popup_Play", canvas, false, false);
		Popup_StageLock stageLock = Popup<Popup_StageLock>("Popup_StageLock", canvas, false, false);
		Transform panel = stageLock.PopupObj.transform;
		GameObject ok = Child("ButtonOK", panel);
		// The OK button carries both a Button and an Image on one object. The four labels sit
		// under the lock panel.
		stageLock.Set("bt_btnOK", ok.AddComponent<Button>()).Set("img_btnOK", ok.AddComponent<Image>())
			.Set("te_StageNo", Label("StageNo", panel)).Set("te_ReleaseLevel", Label("ReleaseLevel", panel))
			.Set("te_StarCount", Label("StarCount", panel)).Set("te_Text", Label("Text", panel));
		canvas.GetComponent<Popup_Manager>().Set("P_Play", play).Set("P_StageLock", stageLock);

		// The bomb count label is named Item_Bom, which Program reads on the level select step.
		new GameObject("MapItem_Manager").AddComponent<MapItem_Manager>().Set("teItem_Bom", Label("Item_Bom", canvas));
		// Its Start opens Popup_Play only when ShowPlayDialog queued a level before this scene
		// loaded.
		new GameObject("LevelSelectController").AddComponent<LevelSelectController>();

		GameObject squirrel = new GameObject("SquirrelFace");
		squirrel.AddComponent<Animator>();
		squirrel.AddComponent<SquirrelFaceController>().targetPosition = new Vector3(140f, 0f, 0f);
	}

	static void GameScene() {
		GameplayController gameplay = new GameObject("GameplayController").AddComponent<GameplayController>();
		Transform canvas = Canvas();
		GameObject bom = Child("Button_Bom", canvas);
		bom.AddComponent<Button>();
		Button pause = Child("Button_Pause", canvas).AddComponent<Button>();
		GameSceneController controller = new GameObject("GameSceneController").AddComponent<GameSceneController>();
		// The gameplay controller and the pause button are public fields, set directly. The bomb
		// button and its Text label go in through Set.
		controller.Inst_GameplayController = gameplay;
		controller.PauseButton = pause;
		controller.Set("goButton_Bom", bom).Set("teButton_Bom", Label("Text", bom.transform));

		GameObject background = new GameObject("GamePlay_Setting");
		// Two SpriteRenderers, top and bottom, for the background sprites registered under
		// GamePlay_BG.
		background.AddComponent<GamePlay_Setting>()
			.Set("SpR_GameBG_top", Child("BG_top", background.transform).AddComponent<SpriteRenderer>())
			.Set("SpR_GameBg_bottom", Child("BG_bottom", background.transform).AddComponent<SpriteRenderer>());

		Popup_PauseMenu menu = Popup<Popup_PauseMenu>("Popup_PauseMenu", canvas, false, false);
		menu.Set("text_Level", Label("Level", menu.PopupObj.transform))
			.Set("btnReplay", Child("Replay", menu.PopupObj.transform)).Set("btnHome", Child("Home", menu.PopupObj.transform));
		canvas.GetComponent<Popup_Manager>().Set("P_PauseMenu", menu);

		// The clear effect carries an Animator, an Animation and DisableAnimator together on one
		// object.
		GameObject effect = new GameObject("ClearEffect");
		effect.AddComponent<Animator>();
		effect.AddComponent<Animation>();
		effect.AddComponent<DisableAnimator>();
	}

	static void RegisterPrefabs() {
		// Prefabs are registered under the PopUp/ paths that a Resources load such as
		// MyMethod._ObjectInstanceStart would ask for. They are built with no parent and with
		// awakeAct and destroyFlg true.
		Host.Prefab("PopUp/Popup_Movi", () => {
			Popup_Movi movi = Popup<Popup_Movi>("Popup_Movi", null, true, true);
			// Start and End are the two child views under the panel, assigned directly because the
			// fields are public.
			movi.PopupStartObj = Child("Start", movi.PopupObj.transform);
			movi.PopupEndObj = Child("End", movi.PopupObj.transform);
			return movi.gameObject;
		});
		Host.Prefab("PopUp/Popup_SNS", () => {
			Popup_SNS sns = Popup<Popup_SNS>("Popup_SNS", null, true, true);
			sns.PopupStartObj = Child("Start", sns.PopupObj.transform);
			sns.PopupEndObj = Child("End", sns.PopupObj.transform);
			return sns.gameObject;
		});
		Host.Prefab("PopUp/Popup_Shop", () => {
			Popup_Shop shop = Popup<Popup_Shop>("Popup_Shop", null, true, true);
			Transform panel = shop.PopupObj.transform;
			GameObject removeAds = Child("RemoveAds", panel);
			removeAds.AddComponent<ShopItem_RemoveAds>().Set("ItemID", "remove_ads").Set("moneyInfo", Label("Price", removeAds.transform));
			shop.Set("text_Itemqty", Label("Itemqty", panel)).Set("goRemoveAds", removeAds).Set("goRestorePurchases", Child("Restore", panel));
			// Each pair is the bomb amount and the bonus. For 30 and 5 the item is named
			// Item_bom_30, has ItemID bom_30, Itemqty 30 and Bonusqty 5.
			foreach (int[] item in new[] { new[] { 10, 0 }, new[] { 30, 5 } }) {
				Transform t = Child("Item_bom_" + item[0], panel).transform;
				t.gameObject.AddComponent<ShopItem_BubbleItem>().Set("ItemID", "bom_" + item[0]).Set("ItemInfo", Label("Info", t))
					.Set("BonusObj", Child("Bonus", t)).Set("BonusInfo", Label("BonusInfo", t)).Set("moneyInfo", Label("Price", t))
					.Set("Itemqty", item[0]).Set("Bonusqty", item[1]);
			}
			return shop.gameObject;
		});
		Host.Prefab("PopUp/Popup_Help", () => {
			Popup_Help help = Popup<Popup_Help>("Popup_Help", null, true, true);
			Transform panel = help.PopupObj.transform;
			help.MoveObj = Child("Pages", panel);
			// Three pages, Page1 to Page3, under the Pages object, with Back and Next as separate
			// children of the panel.
			help.MoveObject_Parent = Enumerable.Range(1, 3).Select(i => Child("Page" + i, help.MoveObj.transform)).ToArray();
			help.goButtonBack = Child("Back", panel);
			help.goButtonNext = Child("Next", panel);
			return help.gameObject;
		});
		// The debug prefab's path and object name differ from its component type, Popup_Adv.
		Host.Prefab("PopUp/Popup_AdvDebug", () => Popup<Popup_Adv>("Popup_AdvDebug", null, true, true).gameObject);
		Host.Prefab("PopUp/Popup_Review", () => Popup<Popup_Review>("Popup_Review", null, true, true).gameObject);
		Host.Prefab("PopUp/Popup_WinMenu", () => {
			Popup_WinMenu win = Popup<Popup_WinMenu>("Popup_WinMenu", null, true, true);
			Transform panel = win.PopupObj.transform;
			// The buttons' clip is on the popup itself, so its end event reaches Button_AmEnd.
			win.gameObject.AddComponent<Animation>().AddClip(Clip(0.5f, "Button_AmEnd"), "WinButton");
			// The gift box starts inactive, so GameObject.Find misses it until the popup shows it.
			// Its two clips carry no events.
			GameObject giftBox = Child("Ad_GiftBox", panel, false);
			Animation giftAnimation = giftBox.AddComponent<Animation>();
			giftAnimation.AddClip(Clip(0.5f, null), "Ad_GiftBox_Move");
			giftAnimation.AddClip(Clip(1f, null), "Ad_GiftBox_Am");
			// Three inactive stars. Each one gets its own MovingQueue below, so the popup can
			// slide them one at a time.
			GameObject[] stars = Enumerable.Range(1, 3).Select(i => Child("Star" + i, panel, false)).ToArray();
			win.Set("text_Level", Label("Level", panel)).Set("text_Score", Label("Score", panel)).Set("text_HiScore", Label("HiScore", panel))
				.Set("Ad_GiftBox", giftBox).Set("StarDisplay", stars)
				.Set("StarMoac", stars.Select(s => s.AddComponent<MovingQueue>()).ToArray())
				.Set("ButtonS", win.gameObject)
				.Set("PushButtonS", new[] { "Next", "Replay", "Home" }.Select(n => Child(n, panel).AddComponent<Button>()).ToArray());
			return win.gameObject;
		});
		// The lose and endless win menus share one shape: a popup with only the level, score and
		// high score labels.
		Host.Prefab("PopUp/Popup_LoseMenu", () => ScoreMenu<Popup_LoseMenu>("Popup_LoseMenu"));
		Host.Prefab("PopUp/Popup_EndlessWinMenu", () => ScoreMenu<Popup_EndlessWinMenu>("Popup_EndlessWinMenu"));
	}

	static GameObject ScoreMenu<T>(string name) where T : Popup_Main, new() {
		T menu = Popup<T>(name, null, true, true);
		Transform panel = menu.PopupObj.transform;
		menu.Set("text_Level", Label("Level", panel)).Set("text_Score", Label("Score", panel)).Set("text_HiScore", Label("HiScore", panel));
		return menu.gameObject;
	}

	// A popup: its component on the root, and the panel that the open and close clips play on.
	static T Popup<T>(string name, Transform parent, bool awakeAct, bool destroyFlg) where T : Popup_Main, new() {
		// The root is active, under parent, or at the top level when parent is null as for the
		// prefabs. The panel starts inactive until the popup opens it.
		GameObject root = Child(name, parent);
		GameObject panel = Child("PopupObj", root.transform, false);
		T popup = root.AddComponent<T>();
		popup.PopupObj = panel;
		popup.AwakeAct = awakeAct;
		Animation animation = panel.AddComponent<Animation>();
		// Each clip is 0.3 seconds long, and its Open or Close event fires at its end.
		animation.AddClip(Clip(0.3f, "Open"), "CanvasScaleUp");
		animation.AddClip(Clip(0.3f, "Close"), "CanvasScaleDown_2");
		// Unity sends animation events to components on the object that plays the clip, so
		// Popup_MainAm sits on the panel and links back to the popup through PoMe.
		panel.AddComponent<Popup_MainAm>().Set("PoMe", popup).Set("DestroyFlg", destroyFlg);
		return popup;
	}

	static Transform Canvas() {
		GameObject canvas = new GameObject("Canvas");
		// Every scene builds its own canvas, with one Popup_Manager and an inactive Background
		// child.
		canvas.AddComponent<Popup_Manager>().Background = Child("Background", canvas.transform, false);
		return canvas.transform;
	}

	static AnimationClip Clip(float length, string endEvent) {
		AnimationClip clip = new AnimationClip { length = length };
		// The event time equals the length, so it fires as the clip ends. A null endEvent gives a
		// clip with no events.
		if (endEvent != null) clip.AddEvent(new AnimationEvent { time = length, functionName = endEvent });
		return clip;
	}

	static GameObject Child(string name, Transform parent, bool active = true) {
		GameObject go = new GameObject(name);
		// A null parent leaves the object at the top level. The active flag is set after
		// parenting.
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, Transform parent) { return Child(name, parent).AddComponent<Text>(); }

	static string Csv() {
		// Reads the CSV embedded in this assembly under the name Localization.csv. If it is
		// missing, the stream is null and the StreamReader constructor throws
		// ArgumentNullException.
		using (Stream stream = typeof(Scenes).Assembly.GetManifestResourceStream("Localization.csv"))
		using (StreamReader reader = new StreamReader(stream)) return reader.ReadToEnd();
	}
}
