/*
 * Start runs only when autoStart is set. It finds the ConnectorController on this object, stores
 * the selected mode as an int and adds one response component chosen by action. Each frame, Update
 * watches the connector flag that matches myMode and sends the message named in function upward
 * from objTarget. CallActivation blocks further sends, and TriggerOff reopens them after one
 * second. SetTrap can set the target, message and mode from code instead of the inspector.
 */
using UnityEngine;
using System;

/// <summary>
/// Update compares myMode with these values to pick the connector flag it watches.
/// </summary>
enum EventOptions {
	Power = 2,
	Rotation = 4,
	Modified = 8,
}

/// <summary>
/// SetResponse picks the component to add by these values.
/// </summary>
enum ResponseOption{

	Firewall = 2,
	Death = 4,
	Hacking = 8,
	Win = 16,
}

public class ConnectorEvents : MonoBehaviour {

	[SerializeField]
	private EventOptions mode;
	[SerializeField]
	private ResponseOption action;
	private ConnectorController CCo;
	
	[SerializeField, Group ("Configuration")]
	private bool autoStart;
	
	[SerializeField, Group ("Optimisation & Access")]
	private Transform objTarget;
	[SerializeField, Group ("Optimisation & Access")]
	private string function;
	
	private int myMode;
	
	[SerializeField]
	private bool CallActivation;
	
	void Start(){
		if( autoStart ){
			if (CCo == null){
				CCo = GetComponent<ConnectorController>();
			}
			// The missing settings are only logged, so Start still goes on to read the mode and
			// add a response.
			if ( objTarget == null || CCo == null ||  function == string.Empty ){
				Debug.LogError ("Erro CEv00: A way esta mal configurada e valores esseciais do script prescisan ser definidos antes de iniciar a peça. "+transform.name);
			}
			myMode = ReturnMode(); 
			
			SetResponse();
			
		}
	}
	
	/// <summary>
	/// A mod of -1 keeps the inspector mode, and any other value is stored as given. For example,
	/// 16 enables the last branch in Update, which no EventOptions member reaches.
	/// </summary>
	void SetTrap( Transform obj, string str, int mod = -1){
		objTarget = obj;
		function = str;
		if (CCo == null){
			CCo = GetComponent<ConnectorController>();
		}
		if (mod == -1){
			myMode = ReturnMode(); 
		}else{
			myMode = mod;
		}
		
	}
	
	void Update () {
		// CCo is looked up only in Start (with autoStart) or in SetTrap, so without either of them
		// Update does nothing.
		if (CallActivation || CCo == null) return;
		
		if( myMode == (int)EventOptions.Power )
			if( CCo.power ){
				CallActivation = true;
				Debug.Log("Chamada da funçao 1 por send mensager");
				objTarget.SendMessageUpwards(function, SendMessageOptions.DontRequireReceiver);
			}else{
				CallActivation = false;
			}
		
		// Rotation and Modified sends go through TriggerOff, so a flag that stays set sends once
		// per second rather than every frame.
		if( myMode == (int)EventOptions.Rotation && CCo.rotated ){
			TriggerOff();
			Debug.Log("Chamada da funçao 2 por send mensager");
			objTarget.SendMessageUpwards(function, SendMessageOptions.DontRequireReceiver);
		}
		if( myMode == (int)EventOptions.Modified && CCo.modified ){
			TriggerOff();
			Debug.Log("Chamada da funçao 3 por send mensager");
			objTarget.SendMessageUpwards(function, SendMessageOptions.DontRequireReceiver);
		}
		// 16 is not an EventOptions value, so this branch runs only after SetTrap passes mod 16.
		// It watches the modified flag in the same way as the Modified branch.
		if( myMode == 16 && CCo.modified ){
			TriggerOff();
			Debug.Log("Chamada da funçao 4 por send mensager");
			objTarget.SendMessageUpwards(function, SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	void SetResponse(){
		print( transform.name+" - load "+ReturnResponse());
		// ReturnResponse yields the enum's number. For example, Death gives 4 and adds EventDeath,
		// while any value outside the four cases adds nothing and only warns.
		switch( ReturnResponse() ){
			case (int)ResponseOption.Firewall:
				gameObject.AddComponent<EventFirewall>();
			break;
			case (int)ResponseOption.Death:
				gameObject.AddComponent<EventDeath>();
			break;
			case (int)ResponseOption.Hacking:
				gameObject.AddComponent<EventFunctions>();
			break;
			case (int)ResponseOption.Win:
				gameObject.AddComponent<EventWin>();
			break;
			default:
				Debug.LogWarning ("Alert CEv-A1 : O id nao condis com um elemento especifico a ser adicionado para chamada do send mensage enviado pelo trigger.");
			break;
		}
	}
	
	/// <summary>
	/// Invoke calls TriggerOn by name after 1 second, so renaming TriggerOn would leave sends
	/// blocked for good.
	/// </summary>
	public void TriggerOff(){
		CallActivation = true;
		Invoke("TriggerOn", 1f);
	}
	void TriggerOn(){
		CallActivation = false;
	}
	
	/// <summary>
	/// Convert.ChangeType converts the enum to its underlying int, the same value a plain cast
	/// gives.
	/// </summary>
	public int ReturnMode(){ return (int) Convert.ChangeType( mode, typeof(int)); }
	public int ReturnResponse(){ return (int) Convert.ChangeType( action, typeof(int)); }
	
}
