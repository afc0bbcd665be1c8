/*
 * Colours its sprite from ColorManager by colour and step, at Start and after each random step;
 * ChangePosRandom jumps between set positions.
 */
using UnityEngine;

public class Colorball : MonoBehaviour {

	public string color = "red";
	/// 1 to 4
	public int step = 1;
	[SerializeField] private Vector3[] positions;

	void Start () {
		ShowColor();
	}

	public void ChangeStepRandom() {
		// The upper bound is exclusive.
		step = Random.Range(1, 5);
		ShowColor();
	}

	public void ChangePosRandom() {
		transform.position = positions[Random.Range(0, positions.Length)];
	}

	private void ShowColor() {
		GetComponent<SpriteRenderer>().color = ColorManager.getInstance.getColor(color, step);
	}
}
