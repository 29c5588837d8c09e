/*
 * Runs AdMob banners, one interstitial and an Adfurikun movie reward from one singleton that
 * persists across scenes. Awake keeps the first instance and loads the ads on/off flag from
 * PlayerPrefs. Start then prepares the video, starts loading the interstitial, builds one banner
 * view per configured entry, and finally hides banners through AdsViewSeting. Callers use
 * ctrlShowBanner, ctrlShowInters and the ctrlShowVideo methods, and AdsViewFlg gates the banner
 * and interstitial calls. The video methods set MoviReward and AdsViewSeting.ShowIntersView, which
 * VideoReward and the resume handler read later.
 */
using UnityEngine;
using System;

public class AdsManager : MonoBehaviour {
	//アドメッド特有の追加設定(サイズ)_20161006対応START
	public enum enumAdmobAdSize
	{
		/// <summary>
		/// GetAdSize maps these values to AdMob sizes, so a new value needs a matching case there
		/// or it falls back to SmartBanner.
		/// </summary>
		SmartBanner			// 320x50  Smart Banner 
		,MediumRectangle	// 300x250 IAB Medium Rectangle 
	};
	//アドメッド特有の追加設定(サイズ)_20161006対応END
		[Serializable]
	public class C_admob_Banner
	{
		/// <summary>
		/// Passed unchanged to the BannerView constructor in RequestBanner.
		/// </summary>
		public string	adUnitId		= string.Empty; // 広告表示場所
		/// <summary>
		/// Screen position handed to the banner view when it is created; changing it later has no
		/// effect on a view already built.
		/// </summary>
		public GoogleMobileAds.Api.AdPosition Position	= GoogleMobileAds.Api.AdPosition.Bottom;
	//アドメッド特有の追加設定(サイズ)_20161006対応START
		public enumAdmobAdSize Size = enumAdmobAdSize.SmartBanner;
	//アドメッド特有の追加設定(サイズ)_20161006対応END
	}

	/// <summary>
	/// PlayerPrefs key that holds 1 when ads are shown and 0 when they are not; Get_AdsView treats
	/// any stored value other than 1 as off.
	/// </summary>
	private const string prefsKeyName = "AdsViewFlg";
	
	/// <summary>
	/// Set by the first Awake and returned by the instance property.
	/// </summary>
	private static AdsManager  AdsManagerInstance	= null;

	//Admob UI Object
	[SerializeField] // 複数のSizeに対応しました(スマートディスプレイ/IABレクタングル)
	public C_admob_Banner[]    Android_admob_Banner;
	[SerializeField] // インターステーシャル対応
	public string  Android_admob_Interstitial	= string.Empty;
	[SerializeField] // 複数のSizeに対応しました(スマートディスプレイ/IABレクタングル)
	public C_admob_Banner[]    ios_admob_Banner;
	[SerializeField] // インターステーシャル対応
	public string  ios_admob_Interstitial		= string.Empty;
	
	/// <summary>
	/// Filled by RequestBanner in Start with the same length and order as Android_admob_Banner, so
	/// no banner can be shown or hidden before then.
	/// </summary>
	private GoogleMobileAds.Api.BannerView  [] admob_bannerView;
	/// <summary>
	/// Replaced on every RequestInterstitial call, and the previous object is destroyed first.
	/// </summary>
	private GoogleMobileAds.Api.InterstitialAd admob_interstitial;
	
	//MovieObject
	[SerializeField] //Adfurikun用ムービーリワード対応
	public AdfurikunMovieRewardUtility AdfuriMovie;
	/// <summary>
	/// Set by Video_Init from the Adfurikun config, and stays null when no AdfuriMovie is assigned.
	/// </summary>
	private string VideoID;

	/// <summary>
	/// VideoReward reads this when a movie finishes, and a true value grants the reward item.
	/// Video_Init and ctrlShowVideo_OnReward set it to true, and ctrlShowVideo sets it to false.
	/// </summary>
	[HideInInspector] public bool MoviReward = false;
	/// <summary>
	/// Loaded from PlayerPrefs in Awake, and true until then.
	/// </summary>
	[HideInInspector] public bool AdsViewFlg = true;
	
	//AdsManager Preference
	public void Get_AdsView(){
		// Starts at 1, so a first run with no stored key saves and uses ads on.
		int flg = 1;

		//Check Key
		if(!PlayerPrefs.HasKey(prefsKeyName)) {
		//Key New Set
			PlayerPrefs.SetInt(prefsKeyName, flg);
		}else{
		//Key Load
			flg = PlayerPrefs.GetInt(prefsKeyName);
		}
			
		AdsViewFlg = (flg == 1)? true : false;
	}

	/// <summary>
	/// Persists the choice and updates the flag only; banners already shown stay until the next
	/// ctrlShowBanner call, which forces a hide while the flag is off.
	/// </summary>
	public void Set_AdsView(bool View){
		int flg = (View)? 1 : 0;

		PlayerPrefs.SetInt(prefsKeyName, flg);
		AdsViewFlg = (flg == 1)? true : false;
	}

	//使用してないテキストボックスが表示されるので注意
	void OnGUI() {
		GUI.TextField(recOnGui, string.Empty);
	}
	private Rect recOnGui;

	/// <summary>
	/// Null until the first AdsManager's Awake has run; AdsViewSeting and VideoReward reach the
	/// manager only through this.
	/// </summary>
	public static AdsManager instance {
        get {
			return AdsManagerInstance;
		}
	}

	void Awake() {
		// A second AdsManager destroys its own GameObject, so the persistent one keeps its ad
		// objects and its place in the static field.
		if ( AdsManagerInstance != null )
		{
			//	この対象は削除されなければならない
			Destroy ( gameObject );
			return;
		}
		AdsManagerInstance = this;
		// Survives scene loads; the flag is loaded next so it is set before Start reaches
		// ctrlShowBanner.
		DontDestroyOnLoad ( gameObject );

		//いらないシーンのアドメッド非表示
		Get_AdsView ();
	}

	void Start() {
		Video_Init();

		//Admob
		RequestInterstitial();
		// The order matters: RequestBanner has to create the banner array before the InitadsView
		// call below, because that call reaches ctrlShowBanner, which indexes the array.
		RequestBanner();

		//Ads_Refresh 
		AdsViewSeting.Instance.InitadsView(false,false,false);
	}

	//iOSしながらUIが違うので、参照iOSのBuild_Setting
	//Bunnerごとに存在
	//Android 非表示:  GameViewより下で全く表示されない時： GoogleMobileAds: Ad failed to load with error: No fill.

	//Admob
	public void ctrlShowBanner( int iTarget, bool bShow ) { // 表示場所を増やしました
		// While ads are off every request becomes a hide, so banners can be cleared but never
		// shown.
		if ( AdsViewFlg == false ){ bShow = false; } // Ads表示設定フラグ:ON/Off
		// Targets are 1-based, so 1 selects admob_bannerView[0] and 2 selects [1], while 0 or a
		// negative number also selects [0]. The resulting index must be below the number of
		// configured banners.
		iTarget = (iTarget > 0)? iTarget-1 : 0;
		if ( bShow ) {
			admob_Showbanner(iTarget);
		} else {
			admob_Hidebanner(iTarget);
		}
	}

	//Admob
	public void ctrlShowInters( bool bFrequency = true, float fInterval = 9999 ) {
		// Nothing is shown while ads are switched off.
		if (AdsViewFlg == false) { return; } // Ads表示設定フラグ:ON/Off
		admob_ShowInterstitial();
	}

	//アドメッド特有の追加設定(サイズ)_20161006対応START
	//外部から指定できるようにenumで定義
	private GoogleMobileAds.Api.AdSize GetAdSize( enumAdmobAdSize mAdSize )
	{
		// Also the result for any enum value that has no case below.
		GoogleMobileAds.Api.AdSize mSize = GoogleMobileAds.Api.AdSize.SmartBanner;

		switch( mAdSize ){
		case enumAdmobAdSize.SmartBanner:		//Smart Banner
			mSize = GoogleMobileAds.Api.AdSize.SmartBanner;
			break;
		case enumAdmobAdSize.MediumRectangle:	//IAB Medium Rectangle
			mSize = GoogleMobileAds.Api.AdSize.MediumRectangle;
			break;
		}
		return mSize;
	}
	//アドメッド特有の追加設定(サイズ)_20161006対応END

	// Admob		
	private void RequestBanner() {
		// The view array matches the config array in length, and is empty when nothing is
		// configured.
		int max = this.Android_admob_Banner.Length;
		this.admob_bannerView = new GoogleMobileAds.Api.BannerView[max];
		for ( int loop = 0; loop < max; loop++ ) {
			//アドメッド特有の追加設定(サイズ)_20161006対応START
			string admobvunitid = this.Android_admob_Banner[loop].adUnitId;
			GoogleMobileAds.Api.AdSize			admobvsize		= GetAdSize( this.Android_admob_Banner[loop].Size );
			//アドメッド特有の追加設定(サイズ)_20161006対応END
			GoogleMobileAds.Api.AdPosition		admobvPosition	= this.Android_admob_Banner[loop].Position;
			// Each view starts loading straight away, and Show and Hide later act on this same
			// object, so it is never rebuilt.
			this.admob_bannerView[loop] = new GoogleMobileAds.Api.BannerView ( admobvunitid, admobvsize, admobvPosition );
			// The banner handlers below have empty bodies, so loading, failing and closing change
			// no state here.
			this.admob_bannerView[loop].OnAdLoaded				+= HandleAdLoaded;
			this.admob_bannerView[loop].OnAdFailedToLoad		+= HandleAdFailedToLoad;
			this.admob_bannerView[loop].OnAdLoaded				+= HandleAdOpened;
			this.admob_bannerView[loop].OnAdClosed				+= HandleAdClosed;
			this.admob_bannerView[loop].OnAdLeavingApplication	+= HandleAdLeftApplication;
			this.admob_bannerView[loop].LoadAd ( createAdRequest() );
		}
	}
	
	// Admob
	private void RequestInterstitial() {
		string admobvunitid = this.Android_admob_Interstitial;
		// The initial request has nothing to destroy; a later one destroys the old, closed or not.
		if ( admob_interstitial != null ) { admob_interstitial.Destroy (); }
		this.admob_interstitial = new GoogleMobileAds.Api.InterstitialAd ( admobvunitid );
		this.admob_interstitial.OnAdLoaded					+= HandleInterstitialLoaded;
		this.admob_interstitial.OnAdFailedToLoad			+= HandleInterstitialFailedToLoad;
		this.admob_interstitial.OnAdOpening					+= HandleInterstitialOpened;
		this.admob_interstitial.OnAdClosed					+= HandleInterstitialClosed;
		this.admob_interstitial.OnAdLeavingApplication		+= HandleInterstitialLeftApplication;
		// Starts loading at once; admob_ShowInterstitial checks IsLoaded before it tries to show
		// the ad.
		this.admob_interstitial.LoadAd ( createAdRequest() );
	}
	
	// Admob
	private GoogleMobileAds.Api.AdRequest createAdRequest() {
		// Every banner and interstitial request is built here with the same fixed list of test
		// devices.
		return new GoogleMobileAds.Api.AdRequest.Builder()
			.AddTestDevice ( "SIMULATOR" )
			.AddTestDevice ( "E52D7F4CCCDE26481C67F0FC9C5700C6" )
			.AddTestDevice ( "32E227178104165201AF7816438321D1" )
			.AddTestDevice ( "27E9753804DA0B19BD91A7DDB937EBF6" )
			.AddTestDevice ( "17A865A9E393826BE4CC6734EA8E1F8B" )
			.AddTestDevice ( "3C1ACC246C7AE96CD8C1AAFABC0F8899" )
			.Build();
	}
	
	// Admob
	private void admob_Showbanner( int iTarget ) {
		// ctrlShowBanner has already converted the index to 0-based.
		this.admob_bannerView[iTarget].Show();
	}
	
	// Admob
	private void admob_Hidebanner( int iTarget ) {
		this.admob_bannerView[iTarget].Hide();
	}
	
	// Admob
	private void admob_ShowInterstitial() {
		// When the ad has not loaded yet, this call shows nothing and only starts a fresh load
		// that replaces the pending one, so a later call may show it.
		if ( this.admob_interstitial.IsLoaded() ) {
			this.admob_interstitial.Show();
		} else {
			RequestInterstitial();
		}
	}
	// Admob
	public void HandleAdLoaded ( object sender , EventArgs args ) {
	}
	// Admob
	public void HandleAdFailedToLoad ( object sender , GoogleMobileAds.Api.AdFailedToLoadEventArgs args ) {
	}
	// Admob
	public void HandleAdOpened ( object sender , EventArgs args ) {
	}
	
	// Admob
	private void HandleAdClosing ( object sender , EventArgs args ) {
	}
	// Admob
	public void HandleAdClosed ( object sender , EventArgs args ) {
	}
	// Admob
	public void HandleAdLeftApplication ( object sender , EventArgs args ) {
	}
	// Admob
	public void HandleInterstitialLoaded ( object sender , EventArgs args ) {
	}
	// Admob
	public void HandleInterstitialFailedToLoad ( object sender , GoogleMobileAds.Api.AdFailedToLoadEventArgs args ) {
	}
	// Admob
	public void HandleInterstitialOpened ( object sender , EventArgs args ) {
	}
	// Admob
	private void HandleInterstitialClosing ( object sender , EventArgs args ) {
	}
	// Admob
	public void HandleInterstitialClosed ( object sender , EventArgs args ) {
		// An interstitial is shown once, so closing it starts loading the next one for the
		// following ctrlShowInters.
		RequestInterstitial();
	}
	// Admob
	public void HandleInterstitialLeftApplication ( object sender , EventArgs args ) {
	}
	/******************************************************
	*	Adfurikunの設定			OBJえObject
	******************************************************/
	private void Video_Init(){
		// Without an assigned AdfuriMovie, VideoID and MoviReward are left as they are.
		if ( !AdfuriMovie ){ return;}//シーンにAdfuriがなければ抜ける

		// This id is used for the init here and for every later prepared check and play call.
		VideoID = AdfuriMovie.config.androidAppID; //WindoｗVSではiosAppID
		// Reset on every init, so after ReloadMovie the next video grants a reward unless
		// ctrlShowVideo clears the flag.
		MoviReward = true;//ムービーリワードon
		AdfuriMovie.initializeMovieReward( VideoID );
		// Registers this manager's GameObject with the utility as the movie reward source object.
		AdfuriMovie.setMovieRewardSrcObject( gameObject );
	}
	
	/// <summary>
	/// VideoReward calls this after a movie finishes or fails, so the next movie is prepared.
	/// </summary>
	public void ReloadMovie() {
		Video_Init();
	}
	
	public bool CheckShowVideo() {
		// Needs AdfuriMovie to be assigned, with VideoID already set by Video_Init.
		return AdfuriMovie.isPreparedMovieReward( VideoID );
	}
	
	//動画再生ボタン MoleScratch
	public void ctrlShowVideo () {
		if ( CheckShowVideo() ) {
			// OnApplicationPause in AdsViewSeting reads and clears this on the next resume, so no
			// interstitial follows the video.
			AdsViewSeting.Instance.ShowIntersView = true; //動画再生後にIntersを表示しない措置
			// VideoReward grants the item only when MoviReward is true at finish, so this video
			// gives no reward.
			MoviReward = false;
			AdfuriMovie.playMovieReward( VideoID );
		}
	}
	//動画再生ボタン(強制Reward)
	public void ctrlShowVideo_OnReward () {
		if ( CheckShowVideo() ) {
			AdsViewSeting.Instance.ShowIntersView = true; //動画再生後にIntersを表示しない措置
			// Same as ctrlShowVideo, except that the reward stays on.
			MoviReward = true;
			AdfuriMovie.playMovieReward( VideoID );
		}
	}
}
