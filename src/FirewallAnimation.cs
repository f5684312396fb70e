/*
 * While active, it spins target by eixos each frame and moves its x and y scale back and forth
 * around the limits at pass units per second. While inactive, it holds target at unit scale.
 * Active and Disable ignore their time argument.
 */
using UnityEngine;

public class FirewallAnimation : MonoBehaviour {
	
	private bool actived;
	
	[SerializeField]
	private Transform target;
	[SerializeField]
	public Vector3 eixos;
	
	
	
	private float scalemod = 1f;
	[SerializeField]
	private float pass = 1f;
	private float mod = 1f;
	
	[SerializeField]
	public float limitMax = 3f;
	public float limitMin = 3f;
	
	void Start(){
		transform.Translate( 0f, 0f, -0.22f );
	}
	
	void Update () {
		if( !actived ){
			target.localScale = new Vector3( 1f, 1f, 1f );
			return;
		}
		scalemod += mod * Time.deltaTime;
		// With both limits at 3, scalemod grows from 1 until it passes 3, then turns back and
		// swings around 3.
		if( scalemod < limitMin ){
			mod = pass;
		}
		if( scalemod > limitMax ){
			mod = pass * -1f;
		}
		
		target.Rotate( eixos );
		target.localScale = new Vector3( scalemod,scalemod,target.localScale.z );
	}
	
	public void Active(float time = 3){
		actived = true;
		
	}
	
	public void Disable(float time = 3){
		actived = false;
		
	}
	
}
