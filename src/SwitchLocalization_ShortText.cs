/*
 * Localizes one Text from three inspector strings, setting the font first through SetLocalizeFont
 * and then the string for the current language. An empty English string falls back to Japanese,
 * and an empty Chinese string falls back to English, even when that is empty too.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchLocalization_ShortText : MonoBehaviour {
	[SerializeField] private string Text_JP;
	[SerializeField] private string Text_En;
	[SerializeField] private string Text_Ct;
	
	/// <summary>
	/// 翻訳したいUIを読み取り上書き
	/// 入っているテキストを全部_JPかする
	/// </summary>
	void Start () {
		//UIの取得
		Text uiText = this.transform.GetComponent<Text>();
		
		LocalizationSetting.Instance.SetLocalizeFont (ref uiText);
		
		switch(LocalizationSetting.Instance.SelectLanguage){
		case enumLanguage.Japanese:
			uiText.text = Text_JP;
			break;
			
		case enumLanguage.English:
			uiText.text = (Text_En.Length > 0) ? Text_En : Text_JP;
			break;
			
		case enumLanguage.ChineseTraditional:
			uiText.text = (Text_Ct.Length > 0) ? Text_Ct : Text_En;
			break; 
		}
	}
}
