/*
 * Trigger only prints a message to the Unity console.
 */
using UnityEngine;

public class EventFunctions : MonoBehaviour {

	public void Trigger(){
		print("OPA! Fiz merda");
	}

}
