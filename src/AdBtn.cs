using UnityEngine;

/// <summary>
/// A reward button of the ad panel; its click, wired to its Button, shows an ad of its type.
/// </summary>
public class AdBtn : MonoBehaviour {

	/// The reward id, 1 to 3.
	public int id;
	/// Uses allowed; 0 is no limit.
	public int limit;
	/// 1 is AdColony and 2 is AdMob, set by AdController.
	public int type = 2;
	private int uses;

	public bool HasLimit() {
		return limit > 0;
	}

	public bool HasReachedLimit() {
		return uses >= limit;
	}

	public void SetType(int t) {
		type = t;
	}

	private void OnClick() {
		uses++;
		if (type == 2) {
			AdMobManager.Instance.ShowInterstitialAd(id);
		} else {
			ADCAdManager.PlayVideoByZoneKey("V4VCZone" + id, finished => {
				if (finished) {
					AdMobManager.Instance.GiveReward(id);
				}
			});
		}
	}
}
