/*
 * Instantiates a GameObject prefab loaded from Resources under a parent, optionally setting its
 * local scale and position afterwards.
 */
using UnityEngine;

namespace MyLibrary{	//根本
	public class MyMethod : MonoBehaviour{
		//Resourcesのプレハブを親の下に生成する
		public static GameObject _ObjectInstanceStart(string mPath, Transform mParent){
			return (GameObject)Instantiate(Resources.Load(mPath, typeof(GameObject)), mParent);
		}

		//生成してローカルの大きさと位置を設定する
		public static GameObject _ObjectInstanceStart(string mPath, Transform mParent, Vector3 mScale, Vector3 mPosition){
			GameObject obj = _ObjectInstanceStart(mPath, mParent);
			// These are set after parenting, so both are relative to mParent.
			obj.transform.localScale = mScale;
			obj.transform.localPosition = mPosition;
			return obj;
		}
	}
}
