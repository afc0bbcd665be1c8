/*
 * Coordinates the color changers in the scene. It tracks one changer, with its pair, that
 * updateDisabled switched off, and switches the previously tracked one back on. It recolors all
 * type 1 changers or flips all super changers, tinting their particle effects. It can also switch
 * every changer off for a set time. At the end of that time it switches the tracked pair off
 * again, so the timer does not undo the tracking.
 */
using UnityEngine;
using System.Collections;

public class ColorChangerManager : MonoBehaviour {

	private ColorChanger disabledChanger;
	private bool isAllDisabled;

    void Start () {
	
	}

    // 前の変更器を有効にし、変更器が無効にできない場合は処理を終了
    public void updateDisabled (ColorChanger c) {
        // A changer that cannot fade is neither disabled nor tracked, so the previously tracked
        // pair stays off.
        if (!c.canFadeInOut){
            return;
        }
        
        // Only one pair is off at a time: the old pair comes back on before the new one goes off.
        if (disabledChanger != null) {
            setPairToAble(disabledChanger);
        }
        SetPairToUnable(c);
        disabledChanger = c;
    }

    // すべての変更器を変更する
    public void ChangeAllChargerColor(string color) {
		ColorChanger[] changers = FindObjectsOfType<ColorChanger>();
		Color effectColor = ColorManager.getInstance.getChangerColor(color, "effect");
		Color rippleColor = ColorManager.getInstance.getChangerColor(color, "ripple");
		foreach (ColorChanger c in changers) {
            // Changers of any other type keep their color and effect tint.
            if (c.type != 1) {
                continue;
            }            

			c.setColor(color);
			ChangeEffectColor(c.transform, effectColor, rippleColor);
		}

		// 無効にされた変更器を元に戻す処理。
        // 船が変更ポイントで色を変更した場合の対応
        if (disabledChanger != null) {
            // After a recolor the tracked pair comes back on and tracking is cleared.
            setPairToAble(disabledChanger);
            disabledChanger = null;
        }
	}

    // すべての超変更器のメインカラーを変更する
    public void ChangeAllSuperChangerColor(string color) {
        ColorChangerSuper[] superChangers = FindObjectsOfType<ColorChangerSuper>();
        Color effectColor = ColorManager.getInstance.getChangerColor(color, "effect");
        Color rippleColor = ColorManager.getInstance.getChangerColor(color, "ripple");
        foreach (ColorChangerSuper c in superChangers) {
            // Each super changer flips to its other color whatever was passed; the passed color
            // only sets the effect tint.
            c.changeEnabledColor();
			ChangeEffectColor(c.transform, effectColor, rippleColor);
		}
	}

	// Change particle color of inkline passing by Changer
	private void ChangeEffectColor (Transform t, Color effectColor, Color rippleColor) {
		foreach (Transform child in t) {
			if (child.CompareTag("inkEffectNormal")) {
				Transform effect = child.FindChild("Effect");
				ParticleSystem main = effect.GetComponent<ParticleSystem>();
				// The start alpha is kept so only the hue changes. An effect color of (0.78, 0.06,
				// 0.04) on alpha 0.5 gives (0.78, 0.06, 0.04, 0.5).
				float startA = main.startColor.a;
				main.startColor = new Color(effectColor.r, effectColor.g, effectColor.b, startA);
				
				ParticleSystem ripple = effect.FindChild("Ripple").GetComponent<ParticleSystem>();
				float startA2 = ripple.startColor.a;
				ripple.startColor = new Color(rippleColor.r, rippleColor.g, rippleColor.b, startA2);
			}
		}
	}

    private void SetPairToUnable (ColorChanger c) {
        c.setUnable();
        if (c.GetPairChanger() != null) {
            c.GetPairChanger().GetComponent<ColorChanger>().setUnable();
        }
    }

    private void setPairToAble (ColorChanger c) {
        c.setAble();
        if (c.GetPairChanger() != null) {
            c.GetPairChanger().GetComponent<ColorChanger>().setAble();
        }
    }

    public void DisableAllChanger (float time) {
        // A second call while the timer runs is ignored and does not extend the time.
        if (isAllDisabled) {
            return;
        }
        StartCoroutine(DisableChangerCoroutine(time));
    }

    private IEnumerator DisableChangerCoroutine (float time) {
        isAllDisabled = true;

        // Both loops use this one array, so only the changers found now are switched off and then
        // back on.
        ColorChanger[] allChangers = FindObjectsOfType<ColorChanger>();
        for (int i = 0; i < allChangers.Length; i++) {
            allChangers[i].setUnable();
        }
        yield return new WaitForSeconds(time);
        for (int i = 0; i < allChangers.Length; i++) {
            allChangers[i].setAble();
        }
        // The pair that updateDisabled is tracking stays disabled.
        if (disabledChanger != null) {
            SetPairToUnable(disabledChanger);
        }

        isAllDisabled = false;
    }
}
