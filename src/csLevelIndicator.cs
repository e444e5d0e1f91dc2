/*
 * Spins the level indicator about its up axis by spin degrees every frame; Kick briefly raises the
 * speed and eases it back.
 */
using System.Collections;
using UnityEngine;

public class csLevelIndicator : MonoBehaviour {
	public static csLevelIndicator _;
	private float spinStart = 2f;
	private float spin;


	private void Start() {
		spin = spinStart;
		_ = this;
	}
	private void Update() {
		transform.Rotate(Vector3.up, spin);
	}

	public void Kick() {
		StopAllCoroutines();
		StartCoroutine(CoKick());
	}
	/// <summary>
	/// Spin starts at 10 and returns to 2 in steps of 0.05, about twenty frames; Kick stops any
	/// earlier run first.
	/// </summary>
	private IEnumerator CoKick() {
		for (float c = 0f; c <= 1f; c += 0.05f) {
			spin = Mathf.Lerp(10f, spinStart, c);
			yield return 0;
		}
		spin = spinStart;
	}
}
