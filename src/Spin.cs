using UnityEngine;

public class Spin : MonoBehaviour {

	[SerializeField] Vector3 eixos = Vector3.zero;

	Transform myTransform;

	// Use this for initialization
	void Start () {
		myTransform = transform;
		// A zero axis disables the component, so FixedUpdate never rotates.
		enabled = (eixos != Vector3.zero);
	}

	// Update is called once per frame
	void FixedUpdate () {
			// Rotates by eixos degrees every physics step, not scaled by time.
			myTransform.Rotate(eixos);
	}
}
