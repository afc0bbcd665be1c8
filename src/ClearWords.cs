/*
 * Picks the clear message sprite from the system language at start.
 */
using UnityEngine;

public class ClearWords : MonoBehaviour {

	[SerializeField] Sprite enImg;
	[SerializeField] Sprite jpImg;

	void Start () {
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		// Chinese and Japanese systems get the Japanese image. English and every other language
		// get the English one.
		switch (Application.systemLanguage) {
		       				case SystemLanguage.Chinese:
		       					sr.sprite = jpImg;
		                        break;
		                case SystemLanguage.Japanese:
		       					sr.sprite = jpImg;
		                        break;
		                case SystemLanguage.English:
		       					sr.sprite = enImg;
		                        break;
		                default:
		       					sr.sprite = enImg;
		                        break;
		}
	}

}
