/*
 * A changer on the course that carries a color and a type and can be switched off and on.
 * Switching it sets the able flag and plays a hide or show animation on each child tagged
 * inkEffectNormal. The line kind decides which animation component is used. A changer can name a
 * pair changer, which ColorChangerManager switches together with it.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour {

	/// <summary>
	/// ColorChangerManager recolors only changers whose type is 1.
	/// </summary>
	public int type = 1;
	public string color = "red";
    public bool canFadeInOut = true;

    [SerializeField] private LineKind kind;
    [SerializeField] private GameObject pairChanger;

    /// <summary>
    /// Starts true; setUnable clears it and setAble sets it again.
    /// </summary>
    private bool able = true;
    public bool isDisposable;

    /// <summary>
    /// Straight starts at 1, so Quarter is 2, Half 3 and Circle 4.
    /// </summary>
    public enum LineKind {
        Straight = 1,
        Quarter,
        Half,
        Circle,
    }

	public int getType() {
		return type;
	}
	
	public string getColor() {
		return color;
	}
	
	public void setColor(string s) {
		color = s;
	}

    public GameObject GetPairChanger() {
        return pairChanger;
    }

    public bool isAble() {
        return able;
    }

    public void setUnable() {
        able = false;
        foreach (Transform child in transform) {
            if (child.gameObject.CompareTag("inkEffectNormal")) {
                SetUnableParticleLine(child.gameObject);
            }
        }
    }

    public void setAble() {
        able = true;
        foreach (Transform child in transform) {
            if (child.gameObject.CompareTag("inkEffectNormal")) {
                SetAbleParticleLine(child.gameObject);
            }
        }
    }

    public bool IsDisposable() {
        return isDisposable;
    }

	/// <summary>
	/// When there is a parent, the whole parent object goes, along with any siblings. Otherwise
	/// only this object is destroyed.
	/// </summary>
	public void DestroySelf() {
        if (transform.parent != null) {
            Destroy(transform.parent.gameObject);
        } else {
            Destroy(gameObject);
        }
	}

	private void SetUnableParticleLine (GameObject effect) {
		// Quarter and Half both use the curve ink fader, while straight and circle lines each have
		// their own component.
		switch (kind) {
			case LineKind.Straight:
				effect.GetComponent<InkEffectAnimation>().FadeoutAnimation();
				break;
			case LineKind.Circle:
				effect.GetComponent<InkEffectCircleAnimation>().ToggleDisplayInkCircle("hide");
				break;
            case LineKind.Quarter:
			case LineKind.Half:
				effect.GetComponent<CurveInk>().SetCurveTrailFader("hide");
				break;
		}
	}

    private void SetAbleParticleLine (GameObject effect) {
		switch (kind) {
			case LineKind.Straight:
				effect.GetComponent<InkEffectAnimation>().FadeInAnimation();
				break;
			case LineKind.Circle:
				effect.GetComponent<InkEffectCircleAnimation>().ToggleDisplayInkCircle("show");
				break;
            case LineKind.Quarter:
			case LineKind.Half:
				effect.GetComponent<CurveInk>().SetCurveTrailFader("show");
				break;
		}
	}

	private void SetActiveParticleLine (GameObject effect, bool value) {
		effect.SetActive(value);
	}

    public void PassEffect() {
        GetComponent<AudioSource>().Play();
    }

    public bool IsStraightLine() {
		return kind == LineKind.Straight;
    }
}
