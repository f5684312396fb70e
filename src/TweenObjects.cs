/*
 * Moves this object through a state machine stepped in FixedUpdate and keyed by the action string.
 * SetGoOut, SetGoIn and SetGoIn2 record the current position, reset the timer and set the path
 * length, then start a timed move. goOut ends by deactivating the object, goIn hands over to the
 * looping min-max ping-pong state "defaut", and goIn2 simply stops. Start must run before any Set
 * call, because those calls read objTransform.
 */
using UnityEngine;

public class TweenObjects : MonoBehaviour {

  [SerializeField, Range(0.1f, 10)] float speed = 1;

  [SerializeField] bool usingEasing;

  [SerializeField] Vector3 min;
  [SerializeField] Vector3 max;
  [SerializeField] Vector3 goOut;
  [SerializeField] Vector3 goIn;
  [SerializeField] Vector3 current;
  [HideInInspector] Transform objTransform;
  string action = "disable";

  [HideInInspector] int direct = 1;
  [HideInInspector] float lenght;
  [HideInInspector] float timer;


	// Use this for initialization
  void Start () {
    objTransform = transform;
	}


  void FixedUpdate () {

    switch (action) {
      case ("disable"):
        break;  

      case ("defaut"):
        if (min == max) action = "disable";
        AnimationModeSystem();
        break;

      case ("goIn"):
        GoInUpdateSystem();
        break;

      case ("goIn2"):
        GoIn2UpdateSystem();
        break;

      case ("goOut"):
        GoOutUpdateSystem();
        break;
    }
  }

  void AnimationModeSystem () {

    // timer moves toward lenght at speed units per second and back down while direct is negative,
    // so nt is the fraction of the min-max distance covered.
    timer += ((direct > 0) ? Time.deltaTime : -Time.deltaTime) * speed;
    float nt = timer / lenght;

    // The frame that crosses an end only flips direct and leaves the position unchanged, so the
    // object holds still for that frame.
    if (direct > 0 && nt >= 1) {
        direct = -1;
    } else if (direct < 0 && nt <= 0) {
        direct = 1;

    } else {
        if (usingEasing) nt = Mathf.SmoothStep(0, 1, nt);
        objTransform.position = Vector3.Lerp(min, max, nt);
      }
  }

  void GoOutUpdateSystem () {
    timer += Time.deltaTime * speed;
    float nt = timer/lenght;
    if (usingEasing) nt = Mathf.SmoothStep(0, 1, nt);

    // For example, 4 units away at speed 2, nt reaches 1 after two seconds, and Lerp clamps it so
    // the move ends exactly on goOut.
    objTransform.position = Vector3.Lerp(current, goOut, nt);
    if (nt >= 1) {
      action = "disable";
      objTransform.gameObject.SetActive(false);
    }
  }

  void GoInUpdateSystem () {
    timer += Time.deltaTime * speed;
    float nt = timer/lenght;
    if (usingEasing) nt = Mathf.SmoothStep(0, 1, nt);

    objTransform.position = Vector3.Lerp(current, goIn, nt);
    if (nt >= 1) {
      // From here the ping-pong places the object by min and max alone, starting near min whatever
      // goIn was.
      action = "defaut";
      timer = 0;
      lenght = Vector3.Distance(min, max);
    }
  }

  void GoIn2UpdateSystem () {
    timer += Time.deltaTime * speed;
    float nt = timer/lenght;
    if (usingEasing) nt = Mathf.SmoothStep(0, 1, nt);

    objTransform.position = Vector3.Lerp(current, goIn, nt);
    if (nt >= 1) {
      action = "disable";
    }
  }

  public void SetGoOut () {

    current = objTransform.position;
    timer = 0;
    direct = 1;
    lenght = Vector3.Distance(current, goOut);
    action = "goOut";

  }

  public void SetGoIn () {

    current = objTransform.position;
    timer = 0;
    direct = 1;
    lenght = Vector3.Distance(current, goIn);
    action = "goIn";

  }
  public void SetGoIn2 () {

    current = objTransform.position;
    timer = 0;
    direct = 1;
    lenght = Vector3.Distance(current, goIn);
    action = "goIn2";

  }
}
