using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using Mode = GlobalData.GameMode;

public class GameTests {
	[Fact]
	public void OpenMapReadsTheSavedBombsAndEndlessStartsWithFive() {
		GlobalData.gameMode = Mode.OPEN_MAP_MODE;
		Scenes.Boot();
		PlayerPrefs.SetInt("BomCount", 1);
		Play.Scene("GameScene");
		Assert.Equal("1", Play.Text("Text"));
		Assert.Equal(5, Play.Game(Mode.ENDLESS_MODE).BomCount);
	}

	[Fact]
	public void BombSwapNeedsARunningGameABombAndAnotherBubble() {
		GameSceneController game = Play.Game(Mode.OPEN_MAP_MODE);
		GameplayController play = game.Inst_GameplayController;
		play.gameStarted = false;
		game.BubbleChange_Bom();
		play.gameStarted = true;
		play.gameEnded = true;
		game.BubbleChange_Bom();
		play.gameEnded = false;
		Assert.Equal(0, play.Return_BubbleID());
		game.BubbleChange_Bom();
		Assert.Equal(new[] { 20, 2 }, new[] { play.Return_BubbleID(), game.BomCount });
		Assert.Equal("SE_BubbleSwap", AudioManager.Instance.GetComponent<AudioSource>().lastPlayed.name);
		game.BubbleChange_Bom();
		Assert.Equal(2, game.BomCount);
		play.Change_Bubble(3);
		game.BomCount = 0;
		game.BubbleChange_Bom();
		Assert.Equal(3, play.Return_BubbleID());
		game.BubbleChangeDebug_Special();
		Assert.Equal(19, play.Return_BubbleID());
		game.BubbleChangeDebug_Bom();
		Assert.Equal(new[] { 20, 0 }, new[] { play.Return_BubbleID(), game.BomCount });
	}

	[Fact]
	public void PauseWaitsForThePopupToCloseAndItsButtonsLeaveTheLevel() {
		GameSceneController game = Play.Game(Mode.OPEN_MAP_MODE, 6);
		game.PauseGame_Start();
		Host.Run(0.5f);
		Popup_PauseMenu menu = Play.One<Popup_PauseMenu>();
		Assert.True(game.Inst_GameplayController.gamePaused && menu.PopupObj.activeSelf && Play.Shown("Replay"));
		Assert.False(game.PauseButton.enabled);
		Assert.Equal("6", Play.Text("Level"));
		menu.Call_Resume();
		Assert.True(game.Inst_GameplayController.gamePaused);
		Host.Run(0.5f);
		Assert.False(game.Inst_GameplayController.gamePaused);
		Assert.True(game.PauseButton.enabled);
		menu.Call_Replay();
		Host.Frame(0.1f);
		Assert.NotSame(game, GameSceneController.Instance);
		Assert.Equal("GameScene", Application.loadedLevelName);
		Play.One<Popup_PauseMenu>().Call_Home();
		Host.Frame(0.1f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void EndlessPauseHidesReplayAndHomeSavesTheHighScore() {
		GameSceneController game = Play.Game(Mode.ENDLESS_MODE);
		Assert.False(Play.One<Popup_PauseMenu>().transform.Find("PopupObj").Find("Replay").gameObject.activeSelf);
		PlayerPrefs.SetInt("EndlessHighScore", 300);
		game.Inst_GameplayController.CurrentScore = 500;
		Play.One<Popup_PauseMenu>().Call_Home();
		Host.Frame(0.1f);
		Assert.Equal(500, PlayerPrefs.GetInt("EndlessHighScore"));
		Assert.Equal("HomeScene", Application.loadedLevelName);
	}

	[Fact]
	public void VictoryShowsTheWinPopupWithStarsAndTheGiftBoxAndNextGoesOnToTheNextLevel() {
		GameSceneController game = Play.Game(Mode.OPEN_MAP_MODE, 4);
		GameplayController play = game.Inst_GameplayController;
		play.CurrentScore = 1500;
		play.CurrenthigStar = 2;
		game.GameEndButton_Debug();
		Assert.True(play.gameEnded);
		Host.Run(0.3f);
		Assert.Equal(new[] { "4", "1500", "1500" }, new[] { Play.Text("Level"), Play.Text("Score"), Play.Text("HiScore") });
		Assert.Equal(-300f, GameObject.Find("Star1").transform.localPosition.x);
		Host.Run(1f);
		Assert.True(Play.Shown("Star1") && Play.Shown("Star2") && Play.Shown("Ad_GiftBox"));
		Assert.False(Play.Shown("Star3"));
		Assert.Equal(0f, GameObject.Find("Star1").transform.localPosition.x);
		Assert.True(GameObject.Find("Next").GetComponent<UnityEngine.UI.Button>().enabled);

		Popup_WinMenu win = Popup_WinMenu.Instance;
		win.Open_GiftBox();
		Host.Run(0.5f);
		Assert.False(win.PopupObj.activeSelf);
		Popup_Movi.Instance.PlayMovi();
		Popup_Movi.Instance.PopUp_Cloas();
		Host.Run(0.5f);
		Assert.True(win.PopupObj.activeSelf);
		Assert.False(Play.Shown("Ad_GiftBox"));

		Host.Run(1f);
		Assert.True(BannerView.Instances[0].Shown);
		win.Call_NextLevel();
		Assert.False(BannerView.Instances[0].Shown);
		Assert.Equal(5, LevelSelectController.QueuedLevel);
		Host.Run(1.2f);
		Assert.Equal("SaveScene", Application.loadedLevelName);
		Assert.True(BannerView.Instances[1].Shown);
		Host.Run(2.5f);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Assert.True(Play.One<Popup_Play>().PopupObj.activeSelf);
		Assert.Equal(5, GlobalData.GetCurrentLevel());

		LevelSelectController.QueuedLevel = 4;
		AppMainManager.Instance.SceneLoad("GameScene", true);
		Host.Run(0.2f);
		GameSceneController.Instance.Inst_GameplayController.CurrentScore = 1000;
		GameSceneController.Instance.GameEndButton_Debug();
		Host.Run(0.3f);
		Assert.Equal(new[] { "1000", "1500" }, new[] { Play.Text("Score"), Play.Text("HiScore") });
		Assert.Equal(1500, PlayerPrefs.GetInt("HighScore_4"));
	}

	[Fact]
	public void NoMovieReadyNoGiftBox() {
		GameSceneController game = Play.Game(Mode.OPEN_MAP_MODE);
		AdsManager.instance.AdfuriMovie.playMovieReward("adfurikun-app-0001");
		AdsManager.instance.AdfuriMovie.initializeMovieReward("another-app");
		game.GameEndButton_Debug();
		Host.Run(1f);
		Assert.NotNull(Popup_WinMenu.Instance);
		Assert.False(Play.Shown("Ad_GiftBox"));
	}

	[Fact]
	public void LosePopupShowsLevelAndScores() {
		GameSceneController game = Play.Game(Mode.OPEN_MAP_MODE, 9);
		game.Inst_GameplayController.CurrentScore = 70;
		game.Inst_GameplayController.CurrenthighScore = 200;
		Play.Popup("Popup_LoseMenu");
		Assert.Equal(new[] { "9", "70", "200" }, new[] { Play.Text("Level"), Play.Text("Score"), Play.Text("HiScore") });
	}

	[Fact]
	public void EndlessVictoryAddsTenThousandAndNextContinuesOnceClosed() {
		GameSceneController game = Play.Game(Mode.ENDLESS_MODE);
		PlayerPrefs.SetInt("EndlessHighScore", 20000);
		game.Inst_GameplayController.CurrentScore = 100;
		game.GameEndButton_Debug();
		Host.Run(0.5f);
		Popup_EndlessWinMenu menu = Play.One<Popup_EndlessWinMenu>();
		Assert.Equal(new[] { "10100", "20000" }, new[] { Play.Text("Score"), Play.Text("HiScore") });
		menu.Call_NextLevel();
		Assert.True(game.Inst_GameplayController.gameEnded);
		Host.Run(0.5f);
		Assert.False(game.Inst_GameplayController.gameEnded);
		Assert.False(menu);
	}

	[Theory]
	[InlineData(Mode.OPEN_MAP_MODE, SystemLanguage.English, "Update the highest score at stage 3 Score:800", "en")]
	[InlineData(Mode.ENDLESS_MODE, SystemLanguage.ChineseTraditional, "更新在無盡模式中的得分最高！ 得分：800", "zh-TW")]
	public void ScoreIsSharedInTheLanguageAndMode(Mode mode, SystemLanguage language, string message, string link) {
		GlobalData.gameMode = mode;
		LevelSelectController.QueuedLevel = 3;
		Scenes.Boot(language);
		Play.Scene("GameScene");
		GameSceneController.Instance.Inst_GameplayController.CurrentScore = 800;
		GameSceneController.Instance.Push_SNS();
		Assert.Equal("https://twitter.com/intent/tweet?text=" + System.Uri.EscapeDataString(message + " https://play.google.com/store/apps/details?id=com.example.bubble&hl=" + link), Play.Url);
		Assert.True(AdsViewSeting.Instance.ShowIntersView);
	}

	[Theory]
	[InlineData(1, "GamePlay_BG/1")]
	[InlineData(16, "GamePlay_BG/2")]
	public void BackgroundFollowsTheLevel(int level, string sprite) {
		Play.Game(Mode.OPEN_MAP_MODE, level);
		Assert.Equal(new[] { sprite, sprite + ".1" }, Object.FindObjectsOfType<SpriteRenderer>().Select(r => r.sprite.name));
	}
}
