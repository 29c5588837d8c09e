using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Scene loads and the reward of the movie; kept across scenes.
/// </summary>
public class AppMainManager : MonoBehaviour {
	private static AppMainManager myInstance;

	public static AppMainManager Instance {
		get{ return myInstance;}
	}

	void Awake() {
		if (myInstance != null) {
			Destroy (gameObject);
			return;
		}else{
			myInstance = this;
			DontDestroyOnLoad (gameObject);
		}
	}

	/// <summary>
	/// Loads the scene, after mWaitTime seconds when mWaitFlg is set. Every caller passes true
	/// for mLoadFlg, and nothing reads it.
	/// </summary>
	public void SceneLoad(string mSceneName, bool mLoadFlg, bool mWaitFlg = false, float mWaitTime = 0.0f) {
		StartCoroutine(IE_SceneLoad(mSceneName, mWaitFlg ? mWaitTime : 0.0f));
	}

	// SaveScene goes on to the map by itself.
	void OnLevelWasLoaded() {
		if (Application.loadedLevelName == "SaveScene") {
			SceneLoad("LevelSelect", true, true, 3.0f);
		}
	}

	IEnumerator IE_SceneLoad(string mSceneName, float mWaitTime) {
		if (0.0f < mWaitTime) {
			yield return new WaitForSeconds(mWaitTime);
		}
		SceneManager.LoadScene(mSceneName);
	}

	//動画の報酬: ボムを1つ付与
	public void Movie_GetItem() {
		int item = Utilities.PlayerPrefs.GetInt("BomCount", GlobalData.BomCount);
		if (999999999 > item) {
			item += 1;
		}
		Utilities.PlayerPrefs.SetInt("BomCount", item);
		Utilities.PlayerPrefs.Flush();

		if (Popup_Movi.Instance) {
			Popup_Movi.Instance.ObjAct(false, true);
		}
		if (Popup_WinMenu.Instance) {
			Popup_WinMenu.Instance.Ad_GiftBox_Act = false;
		}
		if (MapItem_Manager.Instance) {
			MapItem_Manager.Instance.ItemView_Bom();
		}
	}

	//動画が用意できていればギフトボックスを表示
	public void Movie_PlayCheck() {
		if (AdsManager.instance.CheckShowVideo()) {
			Popup_WinMenu.Instance.View_GiftBox();
		}
	}
}
