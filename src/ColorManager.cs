/*
 * Maps a color name and a shade step, or a changer color and an effect part, to fixed colors
 * through a lazily created single instance.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour {
	private static ColorManager instance;

	public static ColorManager getInstance {
		get {
			// The first access always builds a new GameObject; an instance already in the scene is
			// not searched for.
			if (instance == null) {
				GameObject go = new GameObject("ColorManager");
				instance = go.AddComponent(typeof(ColorManager)) as ColorManager;
			}
			return instance;
		}
	}

	public Color getColor(string type, int step) {
        // Any type other than "red" gets the second palette. In both palettes steps 1 to 4 grow
        // darker as the step rises.
        if (type == "red") {
            // original
            switch (step)
            {
                case 1:
                    return new Color(1f, 0.81f, 0.6431f);
                case 2:
                    return new Color(0.957f, 0.467f, 0.455f);
                case 3:
                    return new Color(0.784f, 0.0588f, 0.043f);
                case 4:
                    return new Color(0.494f, 0f, 0.067f);
                default:
                    break;
            }
        } else {
			// original
			switch (step) {
			case 1:
				return new Color(0.86f, 0.86f, 0.886f);
			case 2:
				return new Color(0.51f, 0.50f, 0.67f);
			case 3:
				return new Color(0.25f, 0.227f, 0.420f);
			case 4:
				return new Color(0.027f, 0.024f, 0.055f);
			default:
				break;
			}
		}
		
		// A step outside 1 to 4 falls through to white; getColor("red", 0) returns white.
		return Color.white;
	}

	// Get color for Changer pass effect
	public Color getChangerColor(string color, string type) {
        // Red has separate effect and ripple shades, while any other color gets the same
        // near-black for both.
        if (color == "red") {
            if (type == "effect") {
                return new Color(0.7843f, 0.0588f, 0.043f);
            } else {
                return new Color(0.6235f, 0.2392f, 0.2392f);
            }
        } else {
            if (type == "effect") {
                return new Color(0.0196f, 0.0196f, 0.0235f);
            } else {
                return new Color(0.0196f, 0.0196f, 0.0235f);
            }
        }
	}
}
