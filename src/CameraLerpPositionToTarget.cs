/*
 * Moves the camera in one of two ways: it eases toward a followed Transform, or the user drags it
 * with the mouse or a touch inside fixed bounds. FollowThis turns easing on and schedules
 * UnFollowThis after timer seconds. While easing is on, the drag code is skipped. Dragging needs
 * GCo.IsOver() to be false and disabled to be off.
 */
using UnityEngine;

public class CameraLerpPositionToTarget : PimpedMonoBehaviour {

	[Group("Referencias"),				SerializeField] private GameController GCo;
	[Group("Referencias"),				SerializeField] private Transform	selfTransform;
	[Group("Configuraçoes Lerp"),		SerializeField] private Transform	targetPosition;
	[Group("Configuraçoes Lerp"),		SerializeField] private bool		activeLerp;
	private	Vector3		newPosition;

	[Group("Configuraçoes Slide"),		SerializeField] private bool		disabled;
	private Vector2		oldPosition;
	[Group("Configuraçoes Slide"),		SerializeField] private Vector2		limitTopDown, limitRightLeft;
	[Group("Configuraçoes CamSlide"),	SerializeField] private bool		useCamSlide;
	private	bool		waitMovimentLimit;

	[Group("Configuraçoes Lerp"), SerializeField, Range(0.1f, 05.0f)]	private float	speedLerp	= 5.0f;
	[Group("Configuraçoes Lerp"), SerializeField, Range(0.1f, 10.0f)]	private float	timer		= 5.0f;

	private	float		smoof		= 1f;

	private void Start() {
		
		selfTransform	= transform;

		if (GCo == null) GCo = GameObject.FindWithTag("GameController").GetComponent<GameController>();
	}

	private	Vector2 s	= new Vector2(0f, 0f);
	private	Vector2 e	= new Vector2(0f, 0f);

	private void Update() {

		if (activeLerp) {

			// The factor speedLerp * deltaTime moves the camera a fixed share of the remaining gap
			// each frame. With speedLerp 5 and a 0.02 s frame it covers 10 percent, so the motion
			// slows as it nears the target.
			newPosition = Vector3.Lerp(
				selfTransform.position,
				targetPosition.position,
				speedLerp * Time.deltaTime
			);

			// Keeps the camera's own depth, so only x and y follow the target.
			newPosition.z	= selfTransform.position.z;

			selfTransform.position	= newPosition;
		} else {

			if (!GCo.IsOver() && !disabled) {

				// Pointer coordinates are negated, so the camera moves opposite to the pointer. s
				// is reset to zero on every unpressed frame, so it holds the point where the
				// current press began.
				e = new Vector2(-Input.mousePosition.x, -Input.mousePosition.y);
				if (s == Vector2.zero) s = new Vector2(-Input.mousePosition.x, -Input.mousePosition.y);

				if(Input.GetMouseButton(0)) {

					if (waitMovimentLimit) {

						Vector2	movDir	= new Vector2(-Input.mousePosition.x, -Input.mousePosition.y) - oldPosition;


						// limitTopDown holds the minimum and maximum y, and limitRightLeft the
						// minimum and maximum x. A component that would push further past a bound
						// is zeroed, and the position is clamped again after moving.
						if (selfTransform.position.y < limitTopDown.x && movDir.y < 0) movDir.y = 0;
						if (selfTransform.position.y > limitTopDown.y && movDir.y > 0) movDir.y = 0;

						if (selfTransform.position.x < limitRightLeft.x && movDir.x < 0) movDir.x = 0;
						if (selfTransform.position.x > limitRightLeft.y && movDir.x > 0) movDir.x = 0;

						// With smoof at 1, a 100 pixel step in a 0.02 s frame moves the camera 2
						// units.
						transform.Translate(movDir.x * smoof * Time.deltaTime, movDir.y * smoof * Time.deltaTime, 0.0f);

						if (selfTransform.position.y > limitTopDown.y)
							selfTransform.position = new Vector3(selfTransform.position.x, limitTopDown.y, selfTransform.position.z);

						if (selfTransform.position.y < limitTopDown.x)
							selfTransform.position = new Vector3(selfTransform.position.x, limitTopDown.x, selfTransform.position.z);

						if (selfTransform.position.x < limitRightLeft.x)
							selfTransform.position = new Vector3(limitRightLeft.x, selfTransform.position.y, selfTransform.position.z);

						if (selfTransform.position.x > limitRightLeft.y)
							selfTransform.position = new Vector3(limitRightLeft.y, selfTransform.position.y, selfTransform.position.z);

						oldPosition = new Vector2(-Input.mousePosition.x, -Input.mousePosition.y);
					} else {

						// Dragging begins only after the pointer is more than 50 pixels from the
						// press point. oldPosition is taken at that moment, so the first step does
						// not jump.
						if (Vector2.Distance(s, e) > 50f) {

							s	= new Vector2(0f, 0f);
							waitMovimentLimit	= true;
							oldPosition = new Vector2(-Input.mousePosition.x, -Input.mousePosition.y);
						}
					}
				} else {

					waitMovimentLimit	= false;
					s	= Vector2.zero;
				}
			}
		}
	}

	public void UnFollowThis() {

		activeLerp 	= false;
	}

	/// <summary>
	/// Follows only if a target is set; in every case following stops after timer seconds, counted
	/// from the last call.
	/// </summary>
	public void FollowThis() {
		
		activeLerp 			= targetPosition != null;

		CancelInvoke("UnFollowThis");
		Invoke("UnFollowThis", timer);
	}

	/// <summary>
	/// Unlike the parameterless overload, this always turns following on and replaces the target.
	/// The stop timer restarts in the same way.
	/// </summary>
	public void FollowThis(Transform t) {

		targetPosition 		= t;
		activeLerp 			= true;

		CancelInvoke("UnFollowThis");
		Invoke("UnFollowThis", timer);
	}
}
