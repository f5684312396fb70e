/*
 * Requests application exit three seconds after Start, calling CancelQuit first.
 */
using UnityEngine;

public class quit : MonoBehaviour {

	void Start () {
		Invoke("Exiting", 3);
	}
	
	void Exiting () {
		Application.CancelQuit();
		Application.Quit();
	}
}
