/*
 * Sets the circle ink's particle alpha to 0 for "hide", else 1.
 */
using UnityEngine;

public class InkEffectCircleAnimation : MonoBehaviour {

	// "hide" or "show"
	public void ToggleDisplayInkCircle(string mode) {
		InkEffectAnimation.SetInkAlpha(transform, mode == "hide" ? 0f : 1f);
	}
}
