/*
 * Pause popup that shows the current level and, in endless mode, hides the replay button and moves
 * the home button. Resume closes the popup, and the game is unpaused only when the close animation
 * ends.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class Popup_PauseMenu : Popup_Main_GamePlay
{	
	[SerializeField]
	private Text text_Level;
	[SerializeField]
	private GameObject btnReplay;
	[SerializeField]
	private GameObject btnHome;
	
	protected override void Vi_Awake()
	{
		if (GlobalData.gameMode == GlobalData.GameMode.ENDLESS_MODE)
		{
			btnReplay.SetActive(false);
			btnHome.transform.localPosition = new Vector3(-93, -83, 0);
		}
	}
	
	protected override void Vi_PopUp_Open()
	{
		text_Level.text = GlobalData.GetCurrentLevel().ToString();
	}
	public void Call_Resume()
	{
		AudioManager.Instance._Play("SE_ButtonOK");
		PopUp_Cloas_NoSound();
	}

	protected override void Vi_PopUp_CloasAmEnd()
	{
		GameSceneController.Instance.PauseGame_End();
	}

}
