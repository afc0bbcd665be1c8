using UnityEngine;

public class StageManager : MonoBehaviour {

	[SerializeField] private bool isWFS;
	[SerializeField] private bool isAudioOn = true;
	[SerializeField] private GameObject adUI;
	[SerializeField] private GameObject clearUI;

	void Start () {
		// The ad manager is made here so that its first ad loads before the ad panel opens.
		AdMobManager.Instance.ForceInitiate();
	}

	public bool IsWFS() {
		return isWFS;
	}

	public bool IsAudioOn() {
		return isAudioOn;
	}

	public void ShowAdUI(bool flag) {
		adUI.SetActive(flag);
		// Ends the pause of sound that AdMobManager.ShowInterstitialAd starts when sound is on.
		if (!flag && IsAudioOn()) {
			AudioListener.pause = false;
		}
	}

	public void ShowClearUI(bool flag) {
		clearUI.SetActive(flag);
	}

	public void GameToStageSelect() {
		Application.LoadLevel("StageSelect");
	}
}
