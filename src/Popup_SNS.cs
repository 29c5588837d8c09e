/*
 * Share-for-reward popup: Call_SNS posts a localized clear message and arms GetItemFlg. When the
 * app resumes, GetItem grants one bomb, switches to the end view and clears the SNS prefs key. The
 * flag is reset on each opening and consumed on grant, so one share yields at most one bomb, and a
 * resume without a share grants nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Popup_SNS : Popup_Main
{
	public GameObject PopupStartObj;
	public GameObject PopupEndObj;

	//Itemを付与できるかどうかのFlg
	bool GetItemFlg = false;

	protected override void Vi_PopUp_Open()
	{
		GetItemFlg = false;
		ObjAct (true, false);
	}

	public void Call_SNS()
	{
		string Message ="";
		int CurrentLevel = GlobalData.GetCurrentLevel ();

		AudioManager.Instance._Play("SE_ButtonOK");

		// Languages other than the three cases keep language 0 and an empty message.
		int language = 0;
		switch(LocalizationSetting.Instance.SelectLanguage)
		{
		case enumLanguage.Japanese:
			language = 0;
			Message = "[バブルメア] ステージ" + CurrentLevel.ToString() + " をクリアしたよ！";
			break;
		case enumLanguage.English:
			language = 1;
			Message ="[BubbleMea] Stage" + CurrentLevel.ToString() +" conquer!! ";
			break;
		case enumLanguage.ChineseTraditional:
			language = 2;
			Message ="[泡沫Mea] 階段" + CurrentLevel.ToString() +" 秘笈！";
			break;
		}
		AdsViewSeting.Instance.ShowIntersView = true;
		GetItemFlg = true;
		SocialManager.Instance.call_SNS( language , Message);
	}


	//商品の付与
	void GetItem()
	{
		if(!GetItemFlg)
		{
			return;
		}

		// Cleared before granting, so a later resume cannot grant a second bomb.
		GetItemFlg = false;

		ObjAct (false, true);

		//Bomキャリーオーバー
		int item = Utilities.PlayerPrefs.GetInt("BomCount", GlobalData.BomCount);

		// Counts below 999999999 get one more bomb; at that value the count stays the same.
		if (999999999 > item)
		{
			item += 1;
		}
		//付与

		Utilities.PlayerPrefs.SetInt("BomCount", item);

		Utilities.PlayerPrefs.SetBool(GlobalData.GetSNSPushPrefsName(),false);
		Utilities.PlayerPrefs.Flush();

		MapItem_Manager.Instance.ItemView_Bom();
	}

	//Popupの画面を変更
	public void ObjAct(bool Act1 , bool Act2)
	{
		PopupStartObj.SetActive(Act1);
		PopupEndObj.SetActive (Act2);
	}



	protected override void Vi_PopUp_CloasAmEnd()
	{
		switch(SceneManager.GetActiveScene().name)
		{
		case "LevelSelect":
			break;
		case "GameScene":
				Popup_WinMenu.Instance.Close_GiftBox();
			break;
		}
	}




	//SNSから戻ってきてるかのチェック
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			//戻ってない
		} 
		else 
		{
			//戻ってきた
			GetItem();
		}
	}
}
