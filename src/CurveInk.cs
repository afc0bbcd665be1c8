/*
 * Sets the curve ink's particle alpha to 0 for "hide", else 1.
 */
using UnityEngine;

public class CurveInk : MonoBehaviour {

	// "hide" or "show"
	public void SetCurveTrailFader(string mode) {
		InkEffectAnimation.SetInkAlpha(transform, mode == "hide" ? 0f : 1f);
	}
}
