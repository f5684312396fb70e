/*
 * Moves objBackground along x between its starting x and the negation of that x at speed units per
 * second, reversing at each end.
 */
using UnityEngine;

public class SlideSceeneBackground : MonoBehaviour {

  [SerializeField] Transform objBackground;
  [SerializeField, Range(0.1f, 5)] float speed = 0.3f;

  Vector3 pos;
  float startPosition;
  float endPosition; 
  int direction = -1;
	
	void Start () {
	  pos = objBackground.position;
	  startPosition     = objBackground.position.x;
	  endPosition       = -objBackground.position.x;

	  pos.x = startPosition;

	  objBackground.position = pos;
	}
	
  void Update () {
    pos.x += speed * Time.deltaTime * direction;
    if (direction > -1) {
      // This compares last frame's position, so one overshooting frame is snapped back onto the
      // bound.
      if (objBackground.position.x > startPosition) {
        direction = -1;
        pos.x = startPosition;
      }
    }else{
      if (objBackground.position.x < endPosition) {
        direction = 1;
        pos.x = endPosition;
      }
    }
    objBackground.position = pos;
  }
}
