/*
 * Sets the attached Image's sprite for the current language, in Start or whenever switchTexture is
 * called. A missing English sprite falls back to Japanese, and a missing Chinese sprite falls back
 * to English, which may itself be null. With SetNativeSizeFlg on, the Image is resized to the
 * chosen sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchLocalization_Texture : MonoBehaviour {
	[SerializeField] private Sprite JapaneseSp;
	[SerializeField] private Sprite EnglishSp;
	[SerializeField] private Sprite CTraditionalSp;
	//サンプルのUI画像のためUIのサイズ変更
	[SerializeField] private bool SetNativeSizeFlg = true;//サムネイルなので、UIのサイズを画像に合わせるかどうか
	
	void Start () {
		switchTexture();
	}
	
	public void switchTexture() {
		switch(LocalizationSetting.Instance.SelectLanguage){
		case enumLanguage.Japanese:
			//日本語
			this.transform.GetComponent<Image>().sprite = JapaneseSp;
			break;
		case enumLanguage.English:
			//英語
			this.transform.GetComponent<Image>().sprite = (null != EnglishSp)? EnglishSp : JapaneseSp ; // Engがnullの場合はJpで入れて処理 _20160921
			break;
		case enumLanguage.ChineseTraditional:
			//中国
			this.transform.GetComponent<Image>().sprite = (null != CTraditionalSp)? CTraditionalSp : EnglishSp ; // Chinaがnullの場合はEngで入れて処理 _20160921
			break;
		}
		if(SetNativeSizeFlg){
			this.transform.GetComponent<Image>().SetNativeSize();
		}
	}
}
