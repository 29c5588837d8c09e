/*
 * Decides which AdMob banners are visible in each scene and shows an interstitial when the app
 * returns from the background. A scene load starts a one-second coroutine that maps the scene name
 * to banner flags. InitadsView stores those flags and pushes banners 1 and 2 to AdsManager. The
 * ShowIntersView flag comes from AdsManager's video methods and is used up on the next resume.
 * Awake also records whether the screen is tall for its width.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsViewSeting : MonoBehaviour {
	public bool ApplicationPauseAdView = true;  //シーンの切替え時にAdsを非表示にするかどうか
    
	private static AdsViewSeting myInstance;
	
	[HideInInspector] 
	public bool AdsIconDisplaySizeViewFlg = false;//大画面のAndroid端末にはアイコン2を非表示保存用
	/// <summary>
	/// Records that a pause happened, so the resume branch runs only after a real pause.
	/// </summary>
	private bool ApplicationPauseFLg  = false;
	[HideInInspector] 
	public bool ShowIntersView = false;	
	private static Dictionary<string,int> tp;
	/// <summary>
	/// The last requested visibility for banner targets 1 and 2, which adsView sends again.
	/// </summary>
	private bool Banner_1 = false;
	private bool Banner_2 = false;
	private bool Banner_3 = false;
	private bool Icon_1 = false;



	public static AdsViewSeting Instance {
		get{ return myInstance;}
	}

	void Awake() {
		// Only the first instance becomes Instance; this code neither destroys later copies nor
		// keeps any instance across scene loads.
		if ( null == myInstance )  // 未設定なら
		{
			myInstance = this;
			AdsIconDisplaySizeRatio();
		}
    }
	
	//アプリに戻った時、ボタンでアプリを離れたのでなければインタースティシャルを表示
	void OnApplicationPause(bool pauseStatus){
		if (pauseStatus) {
			ApplicationPauseFLg = true;
		} else if (ApplicationPauseFLg) {
			ApplicationPauseFLg = false;
			// Needs AdsManager.instance to exist; ctrlShowInters returns at once while ads are
			// off.
			if (!ShowIntersView) { AdsManager.instance.ctrlShowInters(); }
			// Cleared whether or not the interstitial was skipped, so one video skips only one
			// resume.
			ShowIntersView = false;
		}
	}

	/// <summary>
	/// Unity calls this after each scene load, which re-applies the banner set for the new scene.
	/// </summary>
	void OnLevelWasLoaded(){
		Ads_Refresh ();
	}

	public void Ads_Refresh(){
		// Stopping by name first means a quick second scene load cancels the pending wait, so only
		// one coroutine runs; this works only because the coroutine is started by name.
		StopCoroutine ("LoadSceneAds");
		StartCoroutine("LoadSceneAds");
	}
	
	IEnumerator LoadSceneAds(){
		// Waits one second of scaled time before changing any banner.
		yield return new WaitForSeconds(1.0f);
		// The scene switch below runs anyway, and with ads off ctrlShowBanner turns its shows into
		// hides.
		if ( !AdsManager.instance.AdsViewFlg ){// Ads非表示設定
			Instance.InitadsView (false,false,false);
		}
		// HomeScene, LevelSelect and GameScene show only target 1, and SaveScene shows only target
		// 2. Scenes not listed keep whatever banners were last set.
		switch(Application.loadedLevelName){
			case "HomeScene":
				Instance.InitadsView (true,false,false);
				break;
			case "LevelSelect":
				Instance.InitadsView (true,false,false);
				break;
			case "GameScene":
				Instance.InitadsView (true,false,false);
				break;
			case "SaveScene":
				Instance.InitadsView (false,true,false);
				break;
			case "AdvScene":
				Instance.InitadsView (false,false,false);
				break;
		}
	}
	
	//ステージ毎に気ならずに　Ads表示を切り替える場合に使う
	public void InitadsView(bool mBanner_1 = false,bool mBanner_2 = false,bool mIcon_1 = false){
		Banner_1 = mBanner_1;
		Banner_2 = mBanner_2;
		Icon_1 = mIcon_1;
        // Applies the stored banner flags to AdsManager at once.
        adsView();
	}
	
	public void adsView(){
		try {
			// A NullReferenceException from a missing AdsManager or banner array is logged instead
			// of thrown; any other exception still propagates.
			AdsManager.instance.ctrlShowBanner( 1, Banner_1 );
			AdsManager.instance.ctrlShowBanner( 2, Banner_2 );
		}catch( System.NullReferenceException ex){
			Debug.Log("ERROR NullReferenceException >> " + ex);
		}
	}
	
	public void adsDontView(){
		try {
			AdsManager.instance.ctrlShowBanner( 1, false );
			AdsManager.instance.ctrlShowBanner( 2, false );
		}catch( System.NullReferenceException ex){
			Debug.Log("ERROR NullReferenceException >> " + ex);
		}
	}
	
	//Adアイコン2を大画面のAndroid端末には表示させないようにする
	private void AdsIconDisplaySizeRatio(){
		float mGcd , mHeight , mWidth , mRatio ;
		// Dividing both sides by their GCD leaves the ratio unchanged. For 1920x1080 the GCD is
		// 120, giving 16/9 ≈ 1.78, so the flag is true. For 1280x800 it gives 8/5 = 1.6, so the
		// flag is false, and in landscape the ratio drops below 1.
		mGcd = GreatestCommonDivisor( Screen.height , Screen.width );
		mHeight = Screen.height / mGcd;
		mWidth  = Screen.width / mGcd;
		
		mRatio = mHeight / mWidth;
		AdsIconDisplaySizeViewFlg = ( mRatio >= 1.64f )? true : false ;
	}
	
	//最大公約数
	private float GreatestCommonDivisor(float DataA , float DataB){
		float mGC , mTemp;
		// Swaps the values so that the larger one is divided first.
		if ( DataA < DataB ){
			mTemp = DataA;
			DataA = DataB;
			DataB = mTemp;
		}
		// Euclid's algorithm on floats, exact for whole-number screen sizes; the divisor left when
		// the remainder reaches 0 is the GCD.
		while(( mGC = (DataA % DataB)) != 0){
			DataA = DataB;
			DataB = mGC;
		}
		return DataB;
	}

}
