using UnityEngine;

public class TimerScript : MonoBehaviour {

	GameController GCo = default(GameController);

	public GUISkin skin;
	
	[SerializeField][Range(0,30)] int min=0;
	[SerializeField][Range(0,59)] int seg=0;
	/// <summary>
	/// Fraction of the current second, from 0 to 1.
	/// </summary>
	private float mil = 0;
	
	[SerializeField]private Texture baseTexture;
	
	public bool timeOver = false, pause=false;
	
	/// <summary>
	/// Test if the time is correct
	/// </summary>
	void Start() 
	{
		// A 00:00 setting removes the timer; Update still runs this frame.
		if(min == 0 && seg == 0)
		{
			Destroy(this);
		}
		
		GCo = GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}
	
	/// <summary>
	/// Unpauses this instance.
	/// set value pause too false.
	/// </summary>
	public void UnPause()
	{
		pause = false;
	}

	/// <summary>
	/// Update this instance.
	/// Control the cronometer.
	/// </summary>
	void Update () 
	{
		if(pause)
			return;
		
		if(GCo.IsOver() || timeOver) return;
		
		mil -= Time.deltaTime;
			
		// Borrows one second each time the fraction drops below zero.
		if(mil<0){mil++;seg--;}
		if(seg<0){seg=59;min--;}
		// Time is up only when minutes go below zero, after 00:00 has been shown.
		if(min<0)//time out!
		{
			GCo.GameOver(null);
			timeOver = true;
		}
	}

	/// <summary>
	/// Use the void OnGUI to display a Label minute:second:millisecond.
	/// </summary>
	private void OnGUI () 
	{
		GUI.depth = 2;
		
		GUI.skin = skin;
		
		GUI.DrawTexture(new Rect(0,0, baseTexture.width, baseTexture.height), baseTexture);
		
		if(timeOver)
		{
			GUI.Label(new Rect(165, 0, 150, 40), "00:00:00");
			return;
		}
		
		// Hundredths; for example mil 0.37 shows 37.
		int val = (int)(mil * 100);
		
		GUI.Label(new Rect(165,0,150,40), (min<10?"0":string.Empty)+min+":"+ (seg<10?"0":string.Empty) + seg+":"+ (val < 10 ? "0" : string.Empty) + val);
	}
}
