/*
 * Every frame, in edit mode as well as play mode, casts a ray in each direction from each assigned
 * connector and draws scene lines. Green goes to a hit collider tagged "way", yellow to any other
 * hit collider, and red runs the full rayDistance when nothing is hit.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DebugRayEditor : MonoBehaviour {

  [SerializeField, Group("Configuration"), Range(0, 5)]
  float rayDistance = 2;
  [SerializeField] ConnectorController [] CCO;
  
  /// <summary>
  /// Only the X and Y axes are covered, so no ray is cast along Z.
  /// </summary>
  public static Vector3[] directions = {  new Vector3(-1, 0, 0), new Vector3(1, 0, 0),
                                          new Vector3(0, -1, 0), new Vector3(0, 1, 0)
                                               };
  static RaycastHit hit;

  void Update () 
  {
    foreach (ConnectorController cc in CCO) {
      if (cc) {
        if (cc.selfTransform == null) {
          // Start is called directly when selfTransform is unset, before it is used as the ray
          // origin.
          cc.Start();
        }
        foreach (Vector3 dir in directions) {
          if (Physics.Raycast(cc.selfTransform.position, dir, out hit, rayDistance)) {
            if (hit.collider.tag == "way") {
              Debug.DrawLine(cc.selfTransform.position, hit.collider.transform.position, Color.green);
            } else {
              Debug.DrawLine(cc.selfTransform.position, hit.collider.transform.position, Color.yellow);
            }
          } else {
            Debug.DrawRay(cc.selfTransform.position, dir * rayDistance, Color.red);
          }
        }
      }
    }
  }
}
