/*
 * While the game is not over, pans this object by the frame's touch drag, or else by the mouse
 * movement since the last frame, scaled by speed and frame time.
 */
using UnityEngine;

public class MovimentTouch : MonoBehaviour {

	GameController GCo = default(GameController);
	
	//publics
	public float speed;
	public Vector2 oldPosition;
		
	void Start()
	{	
		if(GCo == null)
			GCo = GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}
	
	private void Update()
	{
		if(GCo.IsOver()) return;
		
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			Vector2 pos = Input.GetTouch(0).deltaPosition;
			
			transform.Translate(pos.x * speed * Time.deltaTime, pos.y * speed * Time.deltaTime, 0);
		}
		else if(Input.GetMouseButton(0))
		{
			// A zero oldPosition, as at start, is replaced by the current mouse position so that
			// first delta is zero.
			if(oldPosition == Vector2.zero)
				oldPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
			
			Vector2 pos = new Vector2(Input.mousePosition.x, Input.mousePosition.y) - oldPosition;
			
			transform.Translate(pos.x * speed * Time.deltaTime, pos.y * speed * Time.deltaTime, 0f);
		}

		// Set every frame, pressed or not, so each drag measures from the previous frame.
		oldPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
	}
}
