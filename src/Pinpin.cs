/*
 * Holds three inspector-editable flags, two of them shown under one group.
 */
using UnityEngine;

public class Pinpin : MonoBehaviour {

	[Group("COCO"), Tooltip("Se tiver milho nao coma")]
	public bool milho;
	[Group("COCO")]
	public bool marron;
	public bool maionese;
}
