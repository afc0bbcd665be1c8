using UnityEngine;

/// <summary>
/// Fades a straight ink line; the alpha of its Effect and Ripple particles is the fade.
/// </summary>
public class InkEffectAnimation : MonoBehaviour {

	public void FadeoutAnimation() {
		SetInkAlpha(transform, 0f);
	}

	public void FadeInAnimation() {
		SetInkAlpha(transform, 1f);
	}

	// Keeps the hue, so the colour ColorChangerManager gave stays.
	public static void SetInkAlpha(Transform ink, float alpha) {
		Transform effect = ink.FindChild("Effect");
		ParticleSystem[] systems = { effect.GetComponent<ParticleSystem>(), effect.FindChild("Ripple").GetComponent<ParticleSystem>() };
		foreach (ParticleSystem ps in systems) {
			Color c = ps.startColor;
			ps.startColor = new Color(c.r, c.g, c.b, alpha);
		}
	}
}
