/*
 * Stage-lock popup for LevelSelectController.QueuedLevel: it compares owned stars with the stars
 * required, shows a localized unlock or locked message, and enables or greys out OK. OK rechecks
 * the same condition, stores the unlock and closes; only a close after unlocking opens Popup_Play.
 */
using UnityEngine;

using UnityEngine.UI;

using Utilities;
public class Popup_StageLock : Popup_Main
{
	[SerializeField]
	private Button bt_btnOK;

	[SerializeField]
	private Image img_btnOK;

	[SerializeField]
	private Text te_StageNo;
	[SerializeField]
	private Text te_ReleaseLevel;
	[SerializeField]
	private Text te_StarCount;
	[SerializeField]
	private Text te_Text;

	private bool StageLockOpenFlg;


	protected override void Vi_PopUp_Open()
	{
		// Reset on each opening so an earlier unlock does not open Popup_Play on a later close.
		this.StageLockOpenFlg = false;

		te_StageNo.text = LevelSelectController.QueuedLevel.ToString();
		string reLevel = GlobalData.StageReleaseLevel.ToString();
		te_ReleaseLevel.text = reLevel;
		te_StarCount.text = GlobalData.StageStarCount.ToString();

		LocalizationSetting.Instance.SetLocalizeFont(ref te_Text);

		// Equal counts unlock, so 30 stars against 30 required opens the stage. A language outside
		// the three cases leaves te_Text unchanged.
		if(GlobalData.StageReleaseLevel <= GlobalData.StageStarCount)
		{
			switch(LocalizationSetting.Instance.SelectLanguage)
			{
			case enumLanguage.Japanese:
				te_Text.text = "星を" + reLevel +"個以上持っているので\nステージを開放します";
				break;
			case enumLanguage.English:
				te_Text.text = "So have more than " + reLevel +" stars\nThe open stage";
				break;
			case enumLanguage.ChineseTraditional:
				te_Text.text = "所以有超過 " + reLevel + "顆星星\n露天舞臺";
				break;
			}

			bt_btnOK.enabled = true;
			img_btnOK.color = Color.white;
		}else{
			switch(LocalizationSetting.Instance.SelectLanguage)
			{
			case enumLanguage.Japanese:
				te_Text.text = "これより先に進むには\n星が" + reLevel +"個以上必要です";
				break;
			case enumLanguage.English:
				te_Text.text = "To release the stage\nMore than " + reLevel +"stars is needed.";
				break;
			case enumLanguage.ChineseTraditional:
				te_Text.text = "要釋放階段\n需要超過 " + reLevel + "顆星星。";
				break;
			}
			
			// Disabling the Button component stops clicks, and the grey tint marks it as
			// unavailable.
			bt_btnOK.enabled = false;
			img_btnOK.color = new Color32(100, 100, 100, 255);
		}
	}

	public void coll_ButtonOK()
	{
		if(GlobalData.StageReleaseLevel <= GlobalData.StageStarCount)
		{
			AudioManager.Instance._Play("SE_ButtonOK");

			// The key is the stage-lock prefix followed by the level number, for example the
			// prefix plus "12" for level 12. It is flushed at once.
			Utilities.PlayerPrefs.SetBool(GlobalData.GetStageLockPrefsName()+ LevelSelectController.QueuedLevel, true);
			Utilities.PlayerPrefs.Flush();
			StageLockOpenFlg = true;
			PopUp_Cloas_NoSound ();
		}else{
			return;
		}
	}

	protected override void Vi_PopUp_CloasAmEnd()
	{
		if(StageLockOpenFlg)
		{
			Popup_Manager.Instance.PlayPopUp ("Popup_Play");
		}
	}
	

}
