/*
 * Reloads the 1.Intro_midnight scene whenever the R key is pressed.
 */
using UnityEngine;

public class restart : MonoBehaviour {
	
	void Update () {
		if(Input.GetKeyDown("r")){
			Application.LoadLevel("1.Intro_midnight");
		}
	}
}
