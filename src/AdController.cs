/*
 * Each time the object is enabled, it picks AdColony video (type 1) or AdMob interstitial (type 2)
 * at random and sets every ad button to that type. AdColony falls back to AdMob unless every
 * button's zone has a video. If AdMob is not loaded, the buttons are disabled, a loading note
 * shows, and a coroutine checks every three seconds. Once a type is set, each button is enabled
 * unless it has a limit and has reached it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class AdController : MonoBehaviour {

	[SerializeField] private GameObject[] btns;
	[SerializeField] private GameObject loadingDesc;

	/// <summary>
	/// Button i uses zoneKey[i].
	/// </summary>
	private string[] zoneKey = { "V4VCZone1", "V4VCZone2", "V4VCZone3" };

	/// <summary>
	/// The value passed to AdBtn.SetType.
	/// </summary>
	private int currentType = 2;

	private void OnEnable() {
		RandomAdType();

		// アドコロニーチェック
		if (currentType == 1) {
			if (IsAdColonyReady()) {
				SetBtnType(1);
			} else {
				currentType = 2;
			}
		}

		// admobの場合はローディング画面が出る。
		if (currentType == 2) {
			if (IsADMobReady()) {
				// admobのタイプ設定
				SetBtnType(2);
			} else {
                for (int i = 0; i < btns.Length; i++) {
                    ToggleBtnStatus(i, false);
                }
				loadingDesc.SetActive(true);

				// admob　read
				StartCoroutine(CheckADLoading());
				// Returning skips the enable loop below; CheckADLoading enables the buttons once
				// the ad loads.
				return;
			}
		}

		loadingDesc.SetActive(false);

		for (int i = 0; i < btns.Length; i++) {
			AdBtn ab = btns[i].GetComponent<AdBtn>();
			if (ab.HasLimit() && ab.HasReachedLimit()) {
				ToggleBtnStatus(i, false);
			} else {
				ToggleBtnStatus(i, true);
			}
		}
	}

	IEnumerator CheckADLoading() {
		while (true) {
			if (IsADMobReady()) {
				SetBtnType(2);
				for (int i = 0; i < btns.Length; i++) {
					AdBtn ab = btns[i].GetComponent<AdBtn>();
					if (ab.HasLimit() && ab.HasReachedLimit()) {
						ToggleBtnStatus(i, false);
					} else {
						ToggleBtnStatus(i, true);
					}
				}
				loadingDesc.SetActive(false);
				break;
			}
			yield return new WaitForSeconds(3f);
		}
	}

	private void ToggleBtnStatus(int index, bool flag) {
		btns[index].GetComponent<Button>().interactable = flag;
	}

	private bool IsAdColonyReady() {
		int countV4VCAvailable = 0;
		for (int i = 0; i < btns.Length; i++) {
			if (ADCAdManager.IsVideoAvailableByZoneKey(zoneKey[i])) {
				countV4VCAvailable++;
			}
		}

		// Ready only when every button's zone has a video; with 3 buttons and 2 videos this
		// returns false.
		if (countV4VCAvailable >= btns.Length) {
			return true;
		} else {
			return false;
		}
	}

	private bool IsADMobReady() {
		return AdMobManager.Instance.IsAdReady();
	}

	private void RandomAdType() {
		// With ints the maximum is excluded, so rand is 0 to 9. Values 0 through 7 pick AdColony
		// and 8 or 9 pick AdMob, an 80/20 split.
		int rand = Random.Range(0, 10);
        if (rand <= 7) {
			currentType = 1;
		}  else {
			currentType = 2;
		}
	}

	private void SetBtnType(int type) {
		for (int i = 0; i < btns.Length; i++) {
			btns[i].GetComponent<AdBtn>().SetType(type);
		}
	}
	
}
