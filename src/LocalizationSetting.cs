/*---------------------------------------------*/
//  多言語対応クラス
/*---------------------------------------------*/
using UnityEngine;

//-----------------------------
// 個人製作UIリスト
//---テキスト
//---テキスト(短文翻訳用)
using UnityEngine.UI;




public class LocalizationSetting : MonoBehaviour {
	private static LocalizationSetting myInstance;

/*------------以下引数----------------*/
	private enumLanguage thisLanguage;

	/// <summary>
	/// CSV text with the tag in column 0 and a column per language, which the code indexes by the
	/// enumLanguage integer value.
	/// </summary>
	[SerializeField] private TextAsset textasset;
	/// <summary>
	/// Parsed on the first SetLocalizeText or LoadText call and kept afterwards.
	/// </summary>
	string[,] stTextData = null;

	/// <summary>
	/// Used for both Japanese and English.
	/// </summary>
	[SerializeField] private Font Font_jp;
	[SerializeField] private Font Font_ChT;
/*------------以上引数----------------*/

	public static LocalizationSetting Instance {
		get{ return myInstance;}
	}

	public enumLanguage SelectLanguage {
		get {
			return thisLanguage;
		}
		// Every assignment writes and saves PlayerPrefs, even when the language is unchanged.
		set {
			thisLanguage = value;
			SaveLanguage();
		}
	}
//スクリプトがアタッチされていることが余計かもしれないので気を付ける。

	void Awake() {
		// The first instance persists across scenes and loads the language, while any later copy
		// destroys its whole GameObject.
		if ( myInstance == null ) {
			myInstance = this;		
			DontDestroyOnLoad (gameObject);
			LoadLanguage();
		}else {
			Destroy ( gameObject );
		}
    }

	private void SaveLanguage() {
		PlayerPrefs.SetInt( "SettingLanguage" ,(int)thisLanguage );
		PlayerPrefs.Save();
	}
	private void LoadLanguage() {
		// On a first run the language comes from the device, falling back to English, and is
		// stored so later runs read the saved value.
		if ( !PlayerPrefs.HasKey("SettingLanguage") ) {
			switch( Application.systemLanguage ){
			case SystemLanguage.Japanese:
				thisLanguage = enumLanguage.Japanese;
				break;
			case SystemLanguage.English:
				thisLanguage = enumLanguage.English;
				break;
			case SystemLanguage.ChineseTraditional:
				thisLanguage = enumLanguage.ChineseTraditional;
				break;
			default:
				thisLanguage = enumLanguage.English;
				break;
			}
			SaveLanguage();
		}else{
			thisLanguage = (enumLanguage)PlayerPrefs.GetInt("SettingLanguage");
		}
	}
	//使う場合はアドバタイズメントのインスペクタをSelectLanguage書き換えて設定してください_20160921
	
 	//シーンアドバタイズメントのインスペクタにスクリプトは置かず、Manegerに置いて、情報を取りにいくように
	//.JPとEngを分ること！

	public void SetLocalizeText ( ref Text textBox , string mTag ) {
		string text = "no data";
		//CSVで落ちた際にここで落ちる
		if(stTextData == null){
			stTextData = LibCsvParser.CSVLoad (ref textasset);
		}
		// Languages without a case keep the Text's current font.
		switch( thisLanguage ){
		case enumLanguage.Japanese:
		case enumLanguage.English:
			if( Font_jp != textBox.font ){
				textBox.font = Font_jp;
			}
			break;
		case enumLanguage.ChineseTraditional:
			if( Font_ChT != textBox.font ){
				textBox.font 		= Font_ChT;
				// The line spacing changes only when the font is actually swapped.
				textBox.lineSpacing = 0.8f;
			}
			break;
		}
		for(int i = 0; i < stTextData.GetLength( 0 ); i++){
			// The first matching row wins, and an unknown tag leaves "no data".
			if( mTag == stTextData[i,0]){
				// The enum's integer value picks the column, so the CSV column order has to follow
				// the enum's numbering.
				text = stTextData[i,(int)SelectLanguage];
				text = LibCsvParser._TextReplacement( text , '@' ); 
				//改行
				break;
			}
		}
		textBox.text = text;
	}

	//フォントの入れ替えのみを行う
	public void SetLocalizeFont ( ref Text textBox ) {
		switch( thisLanguage ){
		case enumLanguage.Japanese:
		case enumLanguage.English:
			if( Font_jp != textBox.font ){
				textBox.font = Font_jp;
			}
			break;
		case enumLanguage.ChineseTraditional:
			if( Font_ChT != textBox.font ){
				textBox.font = Font_ChT;
				textBox.lineSpacing = 0.8f;
			}
			break;
		}
	}

	//テキストの代入のみを行う
	public string LoadText ( string mTag ) {
		string text = "no data";
		//CSVで落ちた際にここで落ちる
		if( stTextData == null ){
			stTextData = LibCsvParser.CSVLoad (ref textasset);
		}
		for( int i = 0; i < stTextData.GetLength( 0 ); i++ ){
			// Unlike SetLocalizeText this loop does not stop, so with duplicate tags the last row
			// wins.
			if( mTag == stTextData[i,0] ){
				text = stTextData[i,(int)SelectLanguage];
				text = LibCsvParser._TextReplacement( text , '@' ); 
			}
		}
		return text;
	}
}
