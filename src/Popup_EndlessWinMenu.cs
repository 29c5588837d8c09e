/*
 * Win popup for continuing play: each opening fills the level, score and high score labels, and
 * after the close animation the gameplay controller resumes endless play.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup_EndlessWinMenu : Popup_Main_GamePlay
{		
	[SerializeField]
	private Text text_Level;
	[SerializeField]
	private Text text_Score;
	[SerializeField]
	private Text text_HiScore;

	protected override void Vi_PopUp_Open()
	{
		text_Level.text = GlobalData.GetCurrentLevel().ToString();
		text_Score.text = GameSceneController.Instance.Inst_GameplayController.CurrentScore.ToString();
		text_HiScore.text = GameSceneController.Instance.Inst_GameplayController.CurrenthighScore.ToString();
	}
	public override void Call_NextLevel ()
	{
		AudioManager.Instance._Play ("SE_ButtonOK");

		// Outside endless mode the button only plays its sound and the popup stays open; the close
		// is silent because the sound was just played.
		if(GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE)
		{
			PopUp_Cloas_NoSound();
		}
	}
	protected override void Vi_PopUp_CloasAmEnd()
	{
		GameSceneController.Instance.Inst_GameplayController.ContinuePlayEndless();
	}
}
