/*
 * Holds two depth constants and one static counter, _intDoorKeyNum, that the whole program shares
 * through the class.
 */
using UnityEngine;
using MyDebug;

namespace MyLibrary{	//根本
	//オブジェクト用の記載
	public class MyDataType: MonoBehaviour{
		public const int STAGE_OBJ_ZOOM_DEPTH = 50;				//ズーム時の階層処理の為の保存用
		public const int ITEM_ICON_ZOOM_DEPTH = 100;
		public static int _intDoorKeyNum = 0;		//アイテム所持ステージカウント用(最大5個を越えない様にする)
	}
}
