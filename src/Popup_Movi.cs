/*
 * Reward-video popup: its static instance exists only from opening until the close animation ends.
 * The play button grants the item directly in debug mode and otherwise starts a rewarded video,
 * and ObjAct switches between the start and end views.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Popup_Movi : Popup_Main
{

	static Popup_Movi myInstance;

	public GameObject PopupStartObj;
	public GameObject PopupEndObj;

	public static Popup_Movi Instance {
		get{ return myInstance;}
	}

	protected override void Vi_PopUp_Open()
	{
		myInstance = this;
		ObjAct (true, false);
	}

	public void PlayMovi()
	{
		AudioManager.Instance._Play("SE_ButtonOK");
		if(GlobalData.Debug_ModeFlg)
		{
			AppMainManager.Instance.Movie_GetItem();
		}
		else {
			AdsManager.instance.ctrlShowVideo_OnReward ();
		}
	}
	//Popupの画面を変更
	public void ObjAct(bool Act1 , bool Act2)
	{
		PopupStartObj.SetActive(Act1);
		PopupEndObj.SetActive (Act2);
	}
	protected override void Vi_PopUp_CloasAmEnd()
	{
		myInstance = null;

		// In GameScene, closing also closes the win menu's gift box; other scenes need nothing.
		switch(SceneManager.GetActiveScene().name)
		{
		case "LevelSelect":
			break;
		case "GameScene":
				Popup_WinMenu.Instance.Close_GiftBox();
			break;
		}

	}

}
