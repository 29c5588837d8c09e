using UnityEngine;

public class DevConnector : MonoBehaviour {
	[SerializeField] private string	Android_DevID;
	[SerializeField] private string	WebViewURL_iOS;

	private static DevConnector myInstance;

	public static DevConnector Instance {
		get{ return myInstance;}
	}

	void Awake() {
		if (myInstance != null) {
			Destroy (gameObject);
			return;
		}else{
			myInstance = this;
			//二重読み込みなどに注意 あと、今回は特に必要でない
			DontDestroyOnLoad (gameObject);
		}
    }

	public void OpenURL_DevWeb () {

		string OpenURL = string.Empty ;

		#if UNITY_ANDROID
		OpenURL = "https://play.google.com/store/apps/developer?id=" + Android_DevID ;
		#elif UNITY_IPHONE
		//指定のURLに飛ばすためにScriptとしてiosプラグイン用に対応する。Plugins/iOS/DevConnector.cs
		OpenURL = string.Empty;
		#else
		Debug.Log("Platform is not Android or iOS");
		#endif

		if(string.Empty != OpenURL){
			Application.OpenURL( OpenURL );
		}
	}
}
