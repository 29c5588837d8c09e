using UnityEngine;

/// <summary>
/// Sharing, the store's review page and mail, each opened as a link; kept across scenes.
/// </summary>
public class SocialManager : MonoBehaviour {
	[SerializeField] private string ShareURL;	// the message is added to its end
	[SerializeField] private string[] AppURL;	// 0:Japanese 1:English 2:ChineseTraditional
	[SerializeField] private string ReviewURL;
	[SerializeField] private string MailAddress;

	private static SocialManager myInstance;

	public static SocialManager Instance {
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

	public void call_SNS(int mLanguage, string mMessage) {
		Application.OpenURL(ShareURL + System.Uri.EscapeDataString(mMessage + " " + AppURL[mLanguage]));
	}

	public void call_ReviewURL() {
		Application.OpenURL(ReviewURL);
	}

	public void Call_Mall() {
		Application.OpenURL("mailto:" + MailAddress);
	}
}
