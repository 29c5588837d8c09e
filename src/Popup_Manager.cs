/*
 * Opens popups by name and refuses new requests while one is marked open: PopUpView is set on
 * opening and blocks further calls until something clears it. Some popups are scene objects held
 * in fields and opened directly. The rest are instantiated from "PopUp/" resources under this
 * transform through a MyLibrary helper.
 */
using UnityEngine;
using UnityEngine.UI;
using MyLibrary;

public class Popup_Manager : MonoBehaviour {

		/// <summary>
		/// Overwritten by every instance that wakes, so Instance is the most recent one.
		/// </summary>
		static Popup_Manager myInstance;

		public GameObject Background;

	   	/// <summary>
	   	/// True while a popup is shown; Popup_Main.Object_Destroy and Popup_WinMenu.Open_GiftBox
	   	/// set it back to false.
	   	/// </summary>
	   	[HideInInspector] public bool PopUpView = false;

	   	[SerializeField] Popup_HomeMenu P_HomeMenu;

	   	[SerializeField] Popup_Play P_Play;

	   	[SerializeField] Popup_StageLock P_StageLock;

	   	[SerializeField] Popup_PauseMenu P_PauseMenu;

    public static Popup_Manager Instance{
			get{
				return myInstance;
			}
		}

	void Awake()
	{
			myInstance = this;
	}	// Awake


	// PopUp開く
	public void PlayPopUp(string mTarget) {
		// Any request made while a popup is showing is dropped. An unknown name matches no case
		// and changes nothing.
		if (PopUpView) return;
		switch (mTarget){
			case "Popup_Movi":		// ムービー
				PopUpView = true;
				MyMethod._ObjectInstanceStart("PopUp/Popup_Movi", this.transform);
	    break;
	  case "Popup_Shop":    // ショップ
		// The shop opens only with a network connection; without one the call returns before
		// PopUpView is touched.
		if (Application.internetReachability == NetworkReachability.NotReachable) {
				return;
		}
		PopUpView = true;
		MyMethod._ObjectInstanceStart("PopUp/Popup_Shop", this.transform, new Vector3(0.9f, 0.9f, 1.0f), new Vector3(0.0f, 0.0f, 0.0f));
	    break;
		case "Popup_HomeMenu":		// ホームメニュー
				PopUpView = true;
				P_HomeMenu.PopUp_Open();
	    break;
		case "Popup_Help":		// ヘルプ
				PopUpView = true;
	    	MyMethod._ObjectInstanceStart("PopUp/Popup_Help", this.transform, new Vector3(0.9f,0.9f,1.0f), new Vector3(0.0f,0.0f,0.0f) );
	    break;
		case "Popup_Play":		// プレイ確認
				PopUpView = true;
				P_Play.PopUp_Open();
	    break;

		case "Popup_StageLock":		// ロック解除の為の周回確認
				PopUpView = true;
				P_StageLock.PopUp_Open();
	    break;
		case "Popup_AdvDebug":		// AdvDebug
				PopUpView = true;
	    	MyMethod._ObjectInstanceStart("PopUp/Popup_AdvDebug", this.transform );
	    break;
		case "Popup_Review":		// Review
				PopUpView = true;
	    	MyMethod._ObjectInstanceStart("PopUp/Popup_Review", this.transform );
	    break;
		case "Popup_SNS":		// SNS
				PopUpView = true;
	    	MyMethod._ObjectInstanceStart("PopUp/Popup_SNS", this.transform );
	    break;

		case "Popup_PauseMenu":		// ポーズメニュー
				PopUpView = true;
				P_PauseMenu.PopUp_Open();
	    break;
		case "Popup_WinMenu":		// ウィンメニュー
				PopUpView = true;
	    	MyMethod._ObjectInstanceStart("PopUp/Popup_WinMenu", this.transform );
	    break;
		case "Popup_LoseMenu":		// ルーズメニュー
				PopUpView = true;
	    	MyMethod._ObjectInstanceStart("PopUp/Popup_LoseMenu", this.transform );
	    break;
		case "Popup_EndlessWinMenu":		// ウィンメニュー
				PopUpView = true;
	    	MyMethod._ObjectInstanceStart("PopUp/Popup_EndlessWinMenu", this.transform );
	    break;
		}
	}
}
