/*
 * After a 1.5 second delay, spawns a copy of child parented to the main camera, 4.5 units ahead.
 */
using UnityEngine;

public class InstanceManager:MonoBehaviour
{
	public GameObject child;

	private void AddChildT()
	{
		Invoke("AddChild",1.5f);
	}
	
	private void AddChild()
	{
		GameObject t = Instantiate(child, Vector3.zero , child.transform.rotation ) as GameObject;
		t.transform.parent = Camera.main.transform;
		t.transform.localPosition = new Vector3(0, 0, 4.5f);
	}
}
