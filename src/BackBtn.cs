/*
 * Sends the game back to stage select through the scene's StageManager.
 */
using UnityEngine;

public class BackBtn : MonoBehaviour {
	private void Back() {
    	FindObjectOfType<StageManager>().GameToStageSelect();
	}
}
