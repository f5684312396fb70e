/*
 * On Start, it caches the controller and the energy system by their tags, spawns a Feed_Firewall
 * prefab at its own position and remembers its rotation. Trigger starts the prefab's animation
 * and, unless a countdown is already running, arms one from timeMark. Update counts down only
 * while the game is not over. When the count passes zero it calls Firewall, which stops the
 * animation, resets all energy, restores the rotation and sends FireallAction.
 */
using UnityEngine;

public class EventFirewall : PimpedMonoBehaviour {
	
	/// <summary>
	/// Unity does not serialize static fields, so these are filled only by the tag lookups in Start
	/// and are shared by every instance.
	/// </summary>
	[SerializeField, Group("References")]
	private static GameController GCo;
	
	[SerializeField, Group("Optimisation & Access")]
	private GameObject feed;
	
	private FirewallAnimation FwA;
	
	
	[SerializeField, Group("Optimisation & Access")]
	private static EnergySistem EnS;
	
	public GUISkin skin;
	
	private Transform selfTransform;
	private Vector3 defaultRotation;
	
	private bool trigger;
	private float timeMark = 2f;
	public float time = 2f;
	
	
	void Start(){
		if( GCo == null ) GCo = GameObject.FindWithTag("GameController").GetComponent<GameController>();
		if( EnS == null ) EnS = GameObject.FindWithTag("EnergyCenter").GetComponent<EnergySistem>();
		selfTransform = transform;
		
		GameObject co;
		co = Instantiate(Resources.Load("Feed_Firewall") as GameObject, selfTransform.position, Quaternion.identity) as GameObject; 
		
		FwA = co.GetComponent<FirewallAnimation>();
		
		defaultRotation = selfTransform.eulerAngles;
		
	}
	
	void Update() {
		if( GCo.IsOver() ) return;
		if( !trigger ) return;
		time -= Time.deltaTime;
		
		if( time < 0 ){ 
			trigger = false;
			Firewall(); 
		}
	}
	
	public void Trigger(){
		print ("click");
		FwA.Active(3f); 
		// Repeated calls re-activate the animation but do not restart the countdown.
		if( trigger ) return;
		trigger = true;
		time = timeMark;
	}
	
	public void Firewall(){
		
		Debug.Log (" Firewall block ");
		
		FwA.Disable(3f);
		EnS.ResetAll();
		
		selfTransform.eulerAngles = defaultRotation;
		
		selfTransform.SendMessage ("FireallAction", SendMessageOptions.DontRequireReceiver);
		
		
	}
	
}
