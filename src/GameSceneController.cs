/*
 * Drives the in-game buttons: it tracks the bomb count, swaps the player's next bubble through the
 * gameplay controller, and handles pause, restart, leaving the scene and sharing a score. A static
 * instance is set in Awake so popups can reach it. Most actions first check that the game has
 * started and not ended. Bomb stock comes from saved preferences in open map mode and is fixed at
 * five in endless mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneController : MonoBehaviour {

    /// <summary>
    /// Set by the first instance to wake; later instances leave it unchanged, so Instance keeps
    /// pointing at the first one.
    /// </summary>
    static GameSceneController myInstance;
    public GameplayController Inst_GameplayController;
    [SerializeField] GameObject goButton_Bom;     // GameObject
    [SerializeField] Text teButton_Bom;     // Text
    [HideInInspector]
    public int BomCount;
    public Button PauseButton;

    public static GameSceneController Instance{
        get{
            return myInstance;
        }
    }

	void Awake()
	{
		if (myInstance == null){
			myInstance = this;
		}
	}	// Awake
	
	void Start () {
				// 新しく四番行けるようになったら番号の初期化と、行きたいフラグをfalseに
        LevelSelectController.NewUnlockedLevel = -1;
        LevelSelectController.needUpdateMoveSquirrelIcon = false;

        if (GlobalData.gameMode == GlobalData.GameMode.OPEN_MAP_MODE){
            // In any other game mode BomCount is left as it was.
            BomCount = Utilities.PlayerPrefs.GetInt( "BomCount", GlobalData.BomCount );
        }else if (GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE){
            BomCount = 5;
        }

			// ボタン設定
			BomButtonSetting(BomCount);
	}

	/// <summary>
	/// Writes the given count to the bomb button label; callers pass the field, so the label tracks
	/// it.
	/// </summary>
	public void BomButtonSetting(int BomCount){
		teButton_Bom.text = BomCount.ToString();
	}

	public void Set_BomData(){

	}	// Set_BomData

    public void BubbleChange_Bom(){

        if(!Inst_GameplayController.gameStarted){
            return;
        }

        if(Inst_GameplayController.gameEnded){
            return;
        }
        
		// A swap needs a bomb in stock and a current bubble that is not already the one swapped in
		// here (ID 20), so a second press on it spends nothing. For example, with 3 bombs the
		// first press leaves 2 and an immediate second press does nothing.
		if( ( 0 < BomCount) && (Inst_GameplayController.Return_BubbleID() != 20 )){
			BomCount--;
            Inst_GameplayController.Change_Bubble( 20 );
			BomButtonSetting(BomCount);
			AudioManager.Instance._Play("SE_BubbleSwap");
		}else{
			// おばけの数が足りないため交換できません。
		}	// if( 0 < BomCount){

    }	// BubbleChange_Bom()

    /// <summary>
    /// The debug swaps set bubble 19 or 20 without checking or spending the bomb stock.
    /// </summary>
    public void BubbleChangeDebug_Special(){
        if(!Inst_GameplayController.gameStarted){
            return;
        }

        if(Inst_GameplayController.gameEnded){
            return;
        }

        Inst_GameplayController.Change_Bubble( 19 );

	}

    public void BubbleChangeDebug_Bom(){
        if(!Inst_GameplayController.gameStarted){
            return;
        }

        if(Inst_GameplayController.gameEnded){
            return;
        }
        
		Inst_GameplayController.Change_Bubble( 20 );
	}

    public void GameEndButton_Debug(){
        if(!Inst_GameplayController.gameStarted){
            return;
        }

        if(Inst_GameplayController.gameEnded){
            return;
        }

        // In endless mode the debug ending adds 10000 points before the victory is announced.
        if( GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE){
            Inst_GameplayController.CurrentScore += 10000;
        }

        if (!Inst_GameplayController.gameEnded){
            Inst_GameplayController.AnnounceVictory();
        }
	}

	// ポーズ開始
	public void PauseGame_Start(){
		// Disabling the pause button keeps it from being pressed again while the pause popup is
		// open; PauseGame_End turns it back on.
		Inst_GameplayController.gamePaused = true;
		PauseButton.enabled = false;
		AudioManager.Instance._Play("SE_ButtonOK");
		Popup_Manager.Instance.PlayPopUp("Popup_PauseMenu");
	}	// PauseGame

	// ポーズ終了
	public void PauseGame_End(){
		Inst_GameplayController.gamePaused = false;
		PauseButton.enabled = true;
	}	// PauseGame

    public void RestartLevel(){
        AudioManager.Instance._Play("SE_ButtonOK");
				AppMainManager.Instance.SceneLoad("GameScene",true);
    }

    public void NextLevel(){

    }

    public void GoToHomeScene(){
        AudioManager.Instance._Play("SE_ButtonOK");
        // Values are reset before the destination is chosen; endless mode also records and pushes
        // the high score under "EndlessHighScore" before loading HomeScene.
        BranchPairSetup.ResetAllValue();

        if(GlobalData.gameMode == GlobalData.GameMode.OPEN_MAP_MODE){
            AppMainManager.Instance.SceneLoad("LevelSelect",true);
        }else if(GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE){
            Inst_GameplayController.highScore_Decision("EndlessHighScore");
            Inst_GameplayController.PushhighScore();
            AppMainManager.Instance.SceneLoad("HomeScene",true);
        }
    }

    public void Push_SNS(){
        int language = 0;
        string Message = string.Empty;

        // language is 0, 1 or 2 for Japanese, English and traditional Chinese. Any other language,
        // or a mode other than the two handled, leaves language at 0 and Message empty.
        switch (LocalizationSetting.Instance.SelectLanguage){
        case enumLanguage.Japanese:			// "Japanese"
            language = 0;
            if( GlobalData.gameMode == GlobalData.GameMode.OPEN_MAP_MODE ){
                 Message = "ステージ" + GlobalData.GetCurrentLevel() + "でハイスコアを更新したよ！  スコア：" + Inst_GameplayController.CurrentScore;
            }else if(GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE){
                 Message = "エンドレスモードでハイスコアを更新したよ！  スコア：" + Inst_GameplayController.CurrentScore;
            }
            break;
        case enumLanguage.English:			// "English"
            language = 1;
            if( GlobalData.gameMode == GlobalData.GameMode.OPEN_MAP_MODE ){
                 Message = "Update the highest score at stage " + GlobalData.GetCurrentLevel() + " Score:" + Inst_GameplayController.CurrentScore;
            }else if(GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE){
                 Message = "Update the highest score in endless mode! Score:" + Inst_GameplayController.CurrentScore;
            }
            break;
        case enumLanguage.ChineseTraditional:			// "ChineseTraditional"
            language = 2;
            if( GlobalData.gameMode == GlobalData.GameMode.OPEN_MAP_MODE ){
                 Message = "階段 " + GlobalData.GetCurrentLevel() + "比分更新！  得分：" + Inst_GameplayController.CurrentScore;
            }else if(GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE){
                 Message = "更新在無盡模式中的得分最高！ 得分：" + Inst_GameplayController.CurrentScore;
            }
            break;
        }
            // ShowIntersView is set to true just before the language index and message are handed
            // to the social share call.
            AdsViewSeting.Instance.ShowIntersView = true;
            SocialManager.Instance.call_SNS(language, Message);
    }
}
