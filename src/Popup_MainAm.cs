/*
 * Forwards Open and Close to a Popup_Main, closing with the serialized destroy-or-hide choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class Popup_MainAm : MonoBehaviour {

	// 演出が終了した際にメソッドを実行

	[SerializeField] Popup_Main PoMe;
	[SerializeField] bool DestroyFlg;

	public void Open(){
		PoMe.PopUp_OpenAmEnd();
	}

	public void Close(){
		PoMe.Object_Destroy( DestroyFlg );
	}
}
