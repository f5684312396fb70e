/*
 * Ends the level once. GameOver or Win sets gameEnd, blocks input through the InputManager's
 * BEventTrigger flag, sends the lose or win MonoSpace and schedules extraMono after extraMonoTime
 * seconds. Later calls return at once, and IsOver lets other scripts check the state. Pause and
 * UnPause only set or clear the input flag.
 */
using UnityEngine;

public class GameController : PimpedMonoBehaviour {
	
	[SerializeField, Group("Configurations")]
	private MonoSpace monoWin, monoLose;
	[SerializeField, Group("Configurations")]
	private MonoSpace extraMono;
	[SerializeField, Group("Configurations")]
	private float extraMonoTime; 
	private bool gameEnd;
	
	[SerializeField, Group("Configurations")]
	private string nextLevel;
	
	[SerializeField, Group("References")]
	private InputManager IMa;
	
	
	void Start(){
		if(IMa == null){
			Debug.LogError("GameController ERRO 404: InputManager nao foi anexado.");
			// Every end and pause path writes to IMa, so without it the component removes itself.
			Destroy(this);
		}
	}
	
	public void GameOver( Transform target = null ){
		if( gameEnd ) return;
		gameEnd = true;
		Debug.LogWarning("Jogo terminado.  GameOver");
		IMa.BEventTrigger = true;
		monoLose.Send();
		
		// Invoke finds CallExtraMono by name, so renaming that method silently drops the delayed
		// send.
		Invoke("CallExtraMono", extraMonoTime);
	}
	
	public bool IsOver(){ return gameEnd; }
	
	public void CallExtraMono(){
		extraMono.Send();
	}
	
	public void Win( Transform target ){
		if( gameEnd ) return;
		gameEnd = true;
		Debug.LogWarning("Jogo Terminado iniciando processo de troca de faze");
		IMa.BEventTrigger = true;
		monoWin.Send();
		
		Invoke("CallExtraMono", extraMonoTime);
	}
	
	public void Pause(){
		Debug.LogWarning("Pause ativo, iniciando processo de congelamento das funçoes do game");
		IMa.BEventTrigger = true;
	}
	
	public void UnPause(){
		Debug.LogWarning("Pause ativo, iniciando processo de congelamento das funçoes do game");
		IMa.BEventTrigger = false;
	}
	
}
