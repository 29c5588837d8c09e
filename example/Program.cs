// The host's part of a Unity player: loads the game's scenes (Scenes.cs), runs the frames and
// plays a short session as a player would, printing what each step shows.
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static int Main() {
		// Boot resets the host, registers the scenes and prefabs of Scenes and sets the device
		// language. It loads HomeScene only after that, so the language is already Japanese when
		// HomeScene's components first run.
		Scenes.Boot(SystemLanguage.Japanese);
		Host.Run(1.2f);
		// Instances lists every BannerView in the order it was built. Indexes 0 and 1 need the two
		// banners that the two entries of Android_admob_Banner in Scenes.HomeScene ask for.
		Show("Start", "scene " + Application.loadedLevelName + ", banner 1 shown: " + BannerView.Instances[0].Shown
			+ ", banner 2 shown: " + BannerView.Instances[1].Shown);
		// A line break in the help text prints as a backslash and n, so each step stays on one
		// printed line.
		Show("Localized text", "Home_Play reads \"" + Text("Home_Play") + "\", Home_Help reads \"" + Text("Home_Help").Replace("\n", "\\n") + "\"");

		Popup_Manager.Instance.PlayPopUp("Popup_HomeMenu");
		// The popup clips in Scenes.Popup last 0.3 seconds, so half a second lets the open clip
		// and its Open event end before the panel is read.
		Host.Run(0.5f);
		// Single throws unless exactly one Popup_HomeMenu exists, so this step also checks that no
		// second menu was made.
		Popup_HomeMenu menu = UnityEngine.Object.FindObjectsOfType<Popup_HomeMenu>().Single();
		Show("Home menu opened", "panel shown: " + menu.PopupObj.activeSelf + ", background shown: " + Popup_Manager.Instance.Background.activeSelf);
		menu.PopUp_Cloas();
		Host.Run(0.5f);
		Show("Home menu closed", "panel shown: " + menu.PopupObj.activeSelf + ", a popup open: " + Popup_Manager.Instance.PopUpView);

		// The one language switch of HomeScene. The second of frames that follows lets the scene
		// reload before the saved language and the text are read.
		UnityEngine.Object.FindObjectsOfType<SwitchLocalization_Setting>().Single().languageChange_En();
		Host.Run(1f);
		Show("Language switched", "saved language " + LocalizationSetting.Instance.SelectLanguage + ", scene " + Application.loadedLevelName
			+ " reloaded, Home_Play reads \"" + Text("Home_Play") + "\"");

		// Map mode sends GameplayController.AnnounceVictory down its map branch later, which saves
		// the level's high score and opens Popup_WinMenu.
		GlobalData.gameMode = GlobalData.GameMode.OPEN_MAP_MODE;
		// LevelSelectController.Start opens the queued dialog only when LevelSelect starts, so the
		// queue must be set before the load.
		LevelSelectController.ShowPlayDialog(1);
		// No wait flag gives IE_SceneLoad a wait of 0, so it skips WaitForSeconds and loads on the
		// coroutine's first step.
		AppMainManager.Instance.SceneLoad("LevelSelect", true);
		Host.Run(0.5f);
		Popup_Play play = UnityEngine.Object.FindObjectsOfType<Popup_Play>().Single();
		// GetCurrentLevel returns LevelSelectController.QueuedLevel, the 1 queued above.
		Show("Level select", "scene " + Application.loadedLevelName + ", play dialog for level " + GlobalData.GetCurrentLevel()
			+ " shown: " + play.PopupObj.activeSelf + ", bombs " + Text("Item_Bom"));

		AppMainManager.Instance.SceneLoad("GameScene", true);
		Host.Run(0.5f);
		GameSceneController game = GameSceneController.Instance;
		GameplayController gameplay = game.Inst_GameplayController;
		// gameStarted turns true only in GameplayController.Start, so it reads true only after the
		// frames have run.
		Show("Level started", "scene " + Application.loadedLevelName + ", game started: " + gameplay.gameStarted + ", bombs "
			+ game.BomCount + ", background " + UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().First().sprite.name);

		game.BubbleChange_Bom();
		Show("Bomb swap", "bubble to shoot " + gameplay.Return_BubbleID() + ", bombs left " + game.BomCount);

		game.PauseGame_Start();
		Host.Run(0.5f);
		Popup_PauseMenu pause = UnityEngine.Object.FindObjectsOfType<Popup_PauseMenu>().Single();
		Show("Pause", "paused: " + gameplay.gamePaused + ", pause button on: " + game.PauseButton.enabled + ", pause menu shown: " + pause.PopupObj.activeSelf);
		pause.Call_Resume();
		Host.Run(0.5f);
		Show("Resume", "paused: " + gameplay.gamePaused + ", pause button on: " + game.PauseButton.enabled);

		// The board is not among the scripts: the score and stars are set as a play would set them.
		gameplay.CurrentScore = 1200;
		// The win popup holds three star objects, Star1 to Star3, so 3 is the most it can show.
		gameplay.CurrenthigStar = 3;
		game.GameEndButton_Debug();
		Host.Run(2f);
		Popup_WinMenu win = Popup_WinMenu.Instance;
		// GameObject.Find returns only active objects. Scenes builds the stars and the gift box
		// inactive, so these reads show only what the popup turned on.
		Show("Victory", "game ended: " + gameplay.gameEnded + ", win popup: level " + Text("Level") + ", score " + Text("Score")
			+ ", high score " + Text("HiScore") + ", stars shown " + Enumerable.Range(1, 3).Count(i => GameObject.Find("Star" + i) != null)
			+ ", gift box shown: " + (GameObject.Find("Ad_GiftBox") != null));

		// Uses the same default of 3 (GlobalData.BomCount) as AppMainManager.Movie_GetItem, so a
		// count that was never saved reads 3 in both places.
		int before = PlayerPrefs.GetInt("BomCount", GlobalData.BomCount);
		win.Open_GiftBox();
		Host.Run(0.5f);
		Popup_Movi.Instance.PlayMovi();
		// Movie_GetItem adds one bomb unless the count is already 999999999, so a start of 3
		// prints 3 -> 4. GetInt without a default gives 0 when nothing was saved.
		Show("Reward video", "bombs " + before + " -> " + PlayerPrefs.GetInt("BomCount") + ", end screen shown: " + Popup_Movi.Instance.PopupEndObj.activeSelf);
		Popup_Movi.Instance.PopUp_Cloas();
		Host.Run(0.5f);
		// Movie_GetItem sets Popup_WinMenu.Ad_GiftBox_Act to false before this read.
		Show("Video closed", "win popup shown again: " + win.PopupObj.activeSelf + ", gift box shown: " + (GameObject.Find("Ad_GiftBox") != null));
		return 0;
	}

	/// <summary>
	/// Find needs the object to be active. A missing object, or one without a Text component,
	/// throws NullReferenceException.
	/// </summary>
	static string Text(string objectName) { return GameObject.Find(objectName).GetComponent<Text>().text; }

	/// <summary>
	/// Pads the step name to 20 characters so the results line up in one column. Longer names are
	/// left as they are.
	/// </summary>
	static void Show(string step, string what) { Console.WriteLine(step.PadRight(20) + what); }
}
