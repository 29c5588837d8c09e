/*
 * Lose popup that, on each opening, fills the level label from GlobalData and the score and high
 * score labels from the gameplay controller.
 */
using UnityEngine;
using UnityEngine.UI;
public class Popup_LoseMenu : Popup_Main_GamePlay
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
}
