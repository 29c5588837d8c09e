/*
 * Language selection screen: Awake gives the current language's button the On sprite and the other
 * buttons the Off sprite. Each change method stores the new language through
 * LocalizationSetting.SelectLanguage, which saves it to PlayerPrefs. It then loads HomeScene
 * through AppMainManager, so localized components started there read the new value.
 * LocalizationSetting.Instance has to exist before this Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchLocalization_Setting : MonoBehaviour {
	[SerializeField] private Sprite ButtonOn;
	[SerializeField] private Sprite ButtonOff;
	[SerializeField] private Image Button_JP;
	[SerializeField] private Image Button_En;
	[SerializeField] private Image Button_Ct;
	
	
	void Awake() {
		SwitchButtonImage();
	}
//スクリプトがアタッチされていることが余計かもしれないので気を付ける。
	
	private void LoadScene () {
		AppMainManager.Instance.SceneLoad("HomeScene",true,true,0.5f);
	}

	private void SwitchButtonImage(){
		switch(LocalizationSetting.Instance.SelectLanguage){
		case enumLanguage.Japanese:
			Button_JP.sprite = ButtonOn;
			Button_En.sprite = ButtonOff;
			Button_Ct.sprite = ButtonOff;
			break;
		case enumLanguage.English:
			Button_JP.sprite = ButtonOff;
			Button_En.sprite = ButtonOn;
			Button_Ct.sprite = ButtonOff;
			break;
		case enumLanguage.ChineseTraditional:
			Button_JP.sprite = ButtonOff;
			Button_En.sprite = ButtonOff;
			Button_Ct.sprite = ButtonOn;
			break;
		}
	}
	
	public void languageChange_Jp () {
		LocalizationSetting.Instance.SelectLanguage = enumLanguage.Japanese;
		LoadScene ();
	}
	public void languageChange_En () {
		LocalizationSetting.Instance.SelectLanguage = enumLanguage.English;
		LoadScene ();
	}

	public void languageChange_ChT () {
		LocalizationSetting.Instance.SelectLanguage = enumLanguage.ChineseTraditional;
		LoadScene ();
	}
}
