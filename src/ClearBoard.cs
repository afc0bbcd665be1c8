/*
 * Moves the clear board to the screen center at its own depth, shows the clear buttons and plays
 * its sound. reset puts it back where Awake found it and hides the buttons.
 */
using UnityEngine;

public class ClearBoard : MonoBehaviour {
	private Vector3 initialPos;
	
	void Awake() {
		initialPos = transform.position;
	}

	public void moveToScreen() {
		transform.position = new Vector3(0, 0, transform.position.z);
		ShowBtns();
		GetComponent<AudioSource>().Play();
	}

	public void reset() {
		transform.position = initialPos;
		FindObjectOfType<StageManager>().ShowClearUI(false);
	}
	
	private void ShowBtns() {
		FindObjectOfType<StageManager>().ShowClearUI(true);
	}
}
