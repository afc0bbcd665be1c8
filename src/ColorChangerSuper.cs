/*
 * Holds two colors and an index that picks the active one. changeEnabledColor flips the index
 * between 0 and 1, and getNextColor returns the other color.
 */
using UnityEngine;

public class ColorChangerSuper : MonoBehaviour {

	public string[] color;
	private int enabledIndex = 0;

    public string getEnabledColor() {
        return color[enabledIndex];
    }

    public string getNextColor() {
        return color[1 - enabledIndex];
    }

    public void changeEnabledColor() {
        enabledIndex = 1 - enabledIndex;
    }

    public void PassEffect() {
        // The sound plays only when an AudioSource is attached.
        if (GetComponent<AudioSource>() != null) {
            GetComponent<AudioSource>().Play();
        }
    }

}
