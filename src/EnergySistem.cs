/*
 * Holds a table of connectors, each paired with a desired power flag. Start gives every connector
 * its index in the table. Update copies each desired flag onto its connector every frame, and
 * ActiveWay and DesativeWay change flags by that index. ResetAll destroys the registered particle
 * effects and returns every connector and flag to the connector's start value.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Table{
	public ConnectorController CCO;
	public bool power;
}

public class EnergySistem : PimpedMonoBehaviour {
	
	[SerializeField, Group("References")]
	private Table[] T;
	[SerializeField]
	private ArrayList particles = new ArrayList();
	
	// Use this for initialization
	void Start () {
		for( int a = 0 ; a < T.Length ; a++ ){
			T[a].CCO.energySistemIndex = a;
		}
	}
	
	public void ActiveWay(  int wayNumber){
		T[wayNumber].power = true;
	}
	
	/// <summary>
	/// Like ActiveWay, an index outside the table throws.
	/// </summary>
	public void DesativeWay(  int wayNumber){
		T[wayNumber].power = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		for( int a = 0 ; a < T.Length ; a++ ){
			T[a].CCO.power = T[a].power;
		}
		
	}
	
	public void ResetAll(){
		DestroyParticle();
		for( int a = 0 ; a < T.Length ; a++ ){
			T[a].CCO.circuitValidate = false;
			T[a].CCO.power = T[a].CCO.start;
			T[a].power = T[a].CCO.start;
		}
	}
	
	public void RegisterParticle( ParticleOffSetFunction pof){
		particles.Add( pof );
	}
	
	public void DestroyParticle(){
		foreach( ParticleOffSetFunction pof in particles){
			pof.Destroy();
		}
		// The list is replaced rather than cleared, so later registrations start in a new list.
		particles = null;
		particles = new ArrayList();
	}
	
}
