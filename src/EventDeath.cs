/*
 * Finds the tagged GameController on Start, and Die reports game over with this transform.
 */
using UnityEngine;

public class EventDeath : PimpedMonoBehaviour {
	
	private GameController GCo;
	
	void Start(){
		if( GCo == null ) GCo = GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}
	
	void Die(){
		GCo.GameOver( transform );
	}
}
