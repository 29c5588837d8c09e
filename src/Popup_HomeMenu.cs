/*
 * Home menu popup whose buttons play the OK sound, set AdsViewSeting's ShowIntersView flag and
 * hand off to the review, mail, web page or sharing calls. A staff view replaces the background
 * and setting buttons until the popup is opened again.
 */
using UnityEngine;

public class Popup_HomeMenu : Popup_Main {
	
	[SerializeField]
	private GameObject Background;

	[SerializeField]
	private GameObject Staff;

	[SerializeField]
	private GameObject SettingButtonS;
	// Use this for initialization
	protected override void Vi_PopUp_Open () {
		// Each opening returns to the main view and undoes OpenStaff.
		Background.SetActive(true);
		SettingButtonS.SetActive(true);
		Staff.SetActive(false);
	}
	public void Revue()
	{
		AudioManager.Instance._Play("SE_ButtonOK");
		AdsViewSeting.Instance.ShowIntersView = true;

		SocialManager.Instance.call_ReviewURL();
	}
	public void Osusume_Ad()
	{
		AudioManager.Instance._Play("SE_ButtonOK");
		AdsViewSeting.Instance.ShowIntersView = true;
	}
	public void ThisMyGame()
	{
		AudioManager.Instance._Play("SE_ButtonOK");
		AdsViewSeting.Instance.ShowIntersView = true;

		// A NullReferenceException from this call is logged rather than propagating out of the
		// button handler.
		try
		{
			DevConnector.Instance.OpenURL_DevWeb();
		}
		catch(System.NullReferenceException e)
		{
			Debug.Log("ERROR NullReferenceException >> " + e);
		}
	}
	public void Mail()
	{
		AudioManager.Instance._Play("SE_ButtonOK");
		AdsViewSeting.Instance.ShowIntersView = true;

		SocialManager.Instance.Call_Mall();
	}

	public void OpenStaff()
	{
		AudioManager.Instance._Play("SE_ButtonOK");
		Background.SetActive(false);
		SettingButtonS.SetActive(false);
		Staff.SetActive(true);
	}

	public void Push_SNS()
	{
		// Unlike the other buttons, sharing plays no button sound.
		AdsViewSeting.Instance.ShowIntersView = true;
		
		// language is 0 Japanese, 1 English, 2 Traditional Chinese; other languages send 0 with an
		// empty message.
		int language = 0;
		string Message = "";
		switch(LocalizationSetting.Instance.SelectLanguage)
		{
		case enumLanguage.Japanese:
			language = 0;
			Message = "なにこの童話バブルゲーム！　めっちゃカワイイ！！";
			break;
		case enumLanguage.English:
			language = 1;
			Message = "Cute Fairy bubble game! ";
			break;
		case enumLanguage.ChineseTraditional:
			language = 2;
			Message ="可愛的童話泡沫遊戲！！";
			break;
		}
		
		SocialManager.Instance.call_SNS( language , Message);

	}

}
