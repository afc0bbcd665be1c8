/*
 * Keeps one AdMob interstitial ad loaded and gives rewards when it is closed. A button calls
 * ShowInterstitialAd with its id, which is stored. When the ad closes, the handler gives the
 * reward for that id, destroys the ad and requests a new one for the next show. GiveReward
 * restores the ad UI through StageManager and maps ids 1 to 3 to a game effect.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobManager : MonoBehaviour {
	
	private InterstitialAd interstitial;
	private int currentBtnId;
	private StageManager sm;



	private static AdMobManager _instance = null;
	/// <summary>
	/// Uses an instance already in the scene if one is found, otherwise creates one on a new
	/// GameObject.
	/// </summary>
	public static AdMobManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(AdMobManager)) as AdMobManager;

				if (_instance == null) {
					_instance = new GameObject("AdMobManager").AddComponent<AdMobManager>();
				}
			}

			return _instance;
		}
	}

	void Awake () {
        // Keeps the manager and its loaded ad across scene loads.
        DontDestroyOnLoad(gameObject);
	}
	
	void Start () {
		// InitializeInterstitialAd reads sm, so this lookup must run first.
		sm = FindObjectOfType<StageManager>();
		InitializeInterstitialAd();
	}
	
	// admobでインタースティシャル広告の初期化
	public void InitializeInterstitialAd() {
		string adUnitId = "ca-app-pub-0000000000000000/0000000001";
		// The ad unit id depends on StageManager's IsWFS result.
		if (sm.IsWFS()) {
			adUnitId = "ca-app-pub-0000000000000000/0000000002";
		} else {
			adUnitId = "ca-app-pub-0000000000000000/0000000003";
		}
		interstitial = new InterstitialAd(adUnitId);
		// 広告消えた時のイベント登録
		interstitial.AdClosed += HandleInterstitialClosed;
		// 新しい広告発信する
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	// インタースティシャル広告見せる
	public bool ShowInterstitialAd(int id) {
		if (interstitial.IsLoaded()) {
			if (sm == null) {
				sm = FindObjectOfType<StageManager>();
			}
			if (sm.IsAudioOn()) {
				// All audio is paused while the ad shows, but only when the game's audio is on.
				AudioListener.pause = true;
			}
			// Stored so the close handler knows which reward to give.
			currentBtnId = id;
			interstitial.Show();
			return true;
		}
		
		// Nothing is shown while no ad has finished loading.
		return false;
	}
	
	public void ForceInitiate() {
	}

	// check if advertsement ready or not
	public bool IsAdReady() {
		// The null check covers calls made before Start has created the ad.
		return interstitial != null && interstitial.IsLoaded();
	}
	
	public void HandleInterstitialClosed(object sender, System.EventArgs args) {
		GiveReward(currentBtnId);
		interstitial.Destroy();
		// 次の広告のために準備
		InitializeInterstitialAd();
	}

	// Also where an AdColony video that has finished gives its reward.
	public void GiveReward(int id) {
		if (sm == null) {
			sm = FindObjectOfType<StageManager>();
		}
		// UI復元
		sm.ShowAdUI(false);

		// Ids 1 and 2 act on the Colorball, and 3 disables all changers for 10 seconds. Any other
		// id only restores the UI.
		switch (id) {
			case 1:
				FindObjectOfType<Colorball> ().ChangeStepRandom ();
				break;
			case 2:
				FindObjectOfType<Colorball>().ChangePosRandom();
				break;
			case 3:
				FindObjectOfType<ColorChangerManager>().DisableAllChanger(10f);
				break;
			default:
				break;
		}
	}
}
