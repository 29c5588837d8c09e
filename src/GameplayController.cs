/*
 * Holds the state of one play and, on victory, decides the high score and opens the win popup that
 * fits the game mode.
 */
using UnityEngine;

/// <summary>
/// GameScene: the state of one play, its scores and the bubble about to be shot.
/// </summary>
public class GameplayController : MonoBehaviour {

    [HideInInspector] public bool gameStarted = false;
    [HideInInspector] public bool gameEnded = false;
    [HideInInspector] public bool gamePaused = false;

    [HideInInspector] public int CurrentScore = 0;
    [HideInInspector] public int CurrenthighScore = 0;
    // 今回のプレイで取った星の数
    [HideInInspector] public int CurrenthigStar = 0;

    int BubbleID = 0;	// 次に撃つバブル
    string highScoreKey = string.Empty;

	void Start () {
		gameStarted = true;
	}

	public int Return_BubbleID(){
		return BubbleID;
	}

	public void Change_Bubble(int mBubbleID){
		BubbleID = mBubbleID;
	}

	// 保存されたスコアと今回のスコアの高い方
	public void highScore_Decision(string mKey){
		highScoreKey = mKey;
		// With 900 saved under the key and a score of 1200, the high score becomes 1200. With
		// nothing saved, the current score wins.
		CurrenthighScore = Mathf.Max(Utilities.PlayerPrefs.GetInt(mKey, 0), CurrentScore);
	}

	public void PushhighScore(){
		// Writes under the key that the last highScore_Decision call stored.
		Utilities.PlayerPrefs.SetInt(highScoreKey, CurrenthighScore);
		Utilities.PlayerPrefs.Flush();
	}

	public void AnnounceVictory(){
		gameEnded = true;
		if (GlobalData.gameMode == GlobalData.GameMode.OPEN_MAP_MODE){
			// Each level has its own key, such as HighScore_1 for level 1. Only this branch calls
			// PushhighScore.
			highScore_Decision("HighScore_" + GlobalData.GetCurrentLevel());
			PushhighScore();
			Popup_Manager.Instance.PlayPopUp("Popup_WinMenu");
		}else if (GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE){
			highScore_Decision("EndlessHighScore");
			Popup_Manager.Instance.PlayPopUp("Popup_EndlessWinMenu");
		}
	}

	public void ContinuePlayEndless(){
		gameEnded = false;
	}
}
