using UnityEngine;

public class InputManager : MonoBehaviour 
{
	//A new system for block all the touch while event trigger is actived
	[HideInInspector]public bool BEventTrigger;

	/// <summary>
	/// Update this instance.
	/// pass all the touches
	/// </summary>
	private void Update()
	{
		// While true every click is ignored, so pieces cannot be rotated under an event.
		if(BEventTrigger) return;
		
		if(Input.GetMouseButtonDown(0)) 
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			RaycastHit hit;
			// Only colliders within 10 units of the camera are hit.
			if(Physics.Raycast(ray, out hit, 10.0f))
			{
				// Goes up the parents, so a child collider reaches the ConnectorController on its
				// piece.
				hit.collider.SendMessageUpwards("ObjectTabAction", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
