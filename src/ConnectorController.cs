using UnityEngine;

public class ConnectorController:PimpedMonoBehaviour{
/// <summary>
/// Shared by every connector; the first Start to run looks it up by the EnergyCenter tag.
/// </summary>
public static EnergySistem EnS;
[SerializeField][GroupAttribute("Optimisation & Access")]public Transform selfTransform;
[SerializeField][GroupAttribute("Prefabs")]public GameObject effect;
[SerializeField][GroupAttribute("Prefabs")]public ParticleOffSetFunction particulaPrefab;
[SerializeField][GroupAttribute("Status")]public bool power;
[SerializeField][GroupAttribute("Status")]public bool rotated;
[SerializeField][GroupAttribute("Status")]public bool modified;
[SerializeField][GroupAttribute("Status")]public bool start;
//uso interno
public int energySistemIndex;
/// <summary>
/// Reach of the neighbour raycasts; pieces further apart than this never connect.
/// </summary>
private static float rayDistance=2f;
[SerializeField][GroupAttribute("Direction")]private way_mode wayType;
[SerializeField][GroupAttribute("Direction")]private Vector3 objRotationValue;
/// <summary>
/// Left, right, down and up in world space, so neighbours are found in the grid plane whatever the
/// piece's own rotation is.
/// </summary>
private static Vector3[] directions=new Vector3[]{new Vector3(-1f,0f,0f),new Vector3(1f,0f,0f),new Vector3(0f,-1f,0f),new Vector3(0f,1f,0f)};
[GroupAttribute("Colliders")][SerializeField]	private Collider[] protection;
private RaycastHit hit = default(RaycastHit);
public bool circuitValidate;
private float crowdControl = 1f;

public void Start()
	{
		if(EnS == null)
			EnS = GameObject.FindWithTag("EnergyCenter").GetComponent<EnergySistem>();
		
		selfTransform = transform;
		// Colliders are chosen once from the way type, then follow the transform as it rotates.
		DefineWayType(ReturnWayMod());
		
		// The start piece begins powered.
		if(ReturnWayMod() == (int)way_mode.Start)
		{
			start = true;
			Debug.Log("LOG: " + selfTransform.name + " e um START.");
			power = true;
		}
		
	}

	public void Update()
	{
		ValidateConnection();
	}

	public void ObjectTabAction()
	{
		// Only Road, Curve, Intersection and Start can be rotated; Disable, Cross, End and above
		// ignore taps.
		if(ReturnWayMod() <= (int)way_mode.Cross || ReturnWayMod() >= (int)way_mode.End)
			return;
		
		// Every piece is reset before the rotation, so the whole circuit is checked again from the
		// start piece.
		EnS.ResetAll();
		
		rotated = true;
		Invoke("OffRotatedAlert", 0.1f);
		Instantiate(effect, selfTransform.position, selfTransform.rotation);
		
		// Steps through 0, 90, 180, 270 and back to 0; for example 270 becomes 0, not 360.
		objRotationValue.z = objRotationValue.z < 270 ? objRotationValue.z + 90 : 0;
		
		// Negated, so each tap turns the piece clockwise by 90 degrees.
		selfTransform.rotation = Quaternion.Euler(objRotationValue * -1) ;
		
		// A start piece keeps power after the reset done above.
		if(ReturnWayMod() == (int)way_mode.Start)
			power = true;
	}
	
	
	/// <summary>
	/// Verify the current rotation index the main item.
	/// </summary>
	public void FireallAction()
	{
		// Syncs the stored angle with the current transform so the next tap goes on from the real
		// rotation; the transform holds the stored angle negated, so it is negated back.
		objRotationValue.z = (360f - selfTransform.rotation.eulerAngles.z) % 360f;
	}

	/// <summary>
	/// Defines the way type for a int value.
	/// </summary>
	/// <param name='i'>
	/// Index of the way type.
	/// </param>
	public void DefineWayType(int i)
	{
		// Each case enables a fixed subset of the four colliders; unknown values leave them as
		// they are.
		switch(i)
		{
		case (int)way_mode.Disable:
			protection[0].enabled = true;
			protection[1].enabled = true;
			protection[2].enabled = true;
			protection[3].enabled = true;
			break;
		case (int)way_mode.Cross:
			protection[0].enabled = false;
			protection[1].enabled = false;
			protection[2].enabled = false;
			protection[3].enabled = false;
			break;
		case (int)way_mode.Road:
			protection[0].enabled = false;
			protection[1].enabled = true;
			protection[2].enabled = false;
			protection[3].enabled = true;
			break;
		case (int)way_mode.Curve:
			protection[0].enabled = false;
			protection[1].enabled = false;
			protection[2].enabled = true;
			protection[3].enabled = true;
			break;
		case (int)way_mode.Intersection:
			protection[0].enabled = false;
			protection[1].enabled = false;
			protection[2].enabled = false;
			protection[3].enabled = true;
			break;
		case (int)way_mode.Start:
			protection[0].enabled = false;
			protection[1].enabled = true;
			protection[2].enabled = true;
			protection[3].enabled = true;
			break;
		case (int)way_mode.End:
			protection[0].enabled = true;
			protection[1].enabled = true;
			protection[2].enabled = false;
			protection[3].enabled = true;
			break;
		case (int)way_mode.Death:
			protection[0].enabled = false;
			protection[1].enabled = false;
			protection[2].enabled = false;
			protection[3].enabled = false;
			break;
		case 7:
			protection[0].enabled = false;
			protection[1].enabled = false;
			protection[2].enabled = false;
			protection[3].enabled = false;
			break;
		default:
			break;
		}
	}
	
	public int ReturnWayMod()
	{
		// wayType is an enum, so this is its integer value.
		return (int)System.Convert.ChangeType(wayType,typeof(int));
	}
	
	/// <summary>
	/// Validate raycast
	/// </summary>
	private void ValidateConnection()
	{
		// Powered pieces spread power only once, until circuitValidate is cleared again.
		if(!power || circuitValidate)
			return;
		
		foreach(Vector3 i in directions)
		{
			// Only colliders tagged "way" count, and their parent must carry a ConnectorController
			// or the next line throws.
			if(Physics.Raycast(selfTransform.position, i, out hit, rayDistance) && hit.collider.tag == "way")
			{
				ConnectorController c = hit.transform.parent.GetComponent<ConnectorController>();
				
				EnS.ActiveWay(c.energySistemIndex);
				
				//modelo de comparação para gerar efeito de partícula.
				if(!c.power)
				{
					ParticleOffSetFunction P = Instantiate(particulaPrefab, 
					                                  CenterOfVectors(selfTransform.position, hit.transform.position),
					                                       OrientationOfVectors(selfTransform.position.x, 
					                                                hit.transform.position.x)) as ParticleOffSetFunction;
					P.Starting();
					EnS.RegisterParticle(P); //after the criation of the particle and before a conexion, the particle was 
					//registered for destruction.
				}
			}
		}
			// Set even when nothing was hit, so a piece looks at its neighbours once per
			// validation.
			circuitValidate = true;
	}
	
	private void OffRotatedAlert()
	{
		rotated = false;			
	}
		
	public Vector3 CenterOfVectors(Vector3 a, Vector3 b)
	{
		Vector3 mid = Vector3.zero;
		
		mid += a + b;
		
		// Midpoint; for example (0,0,0) and (2,0,0) give (1,0,0).
		return (mid *= 0.5F);
	}
	
	public Quaternion OrientationOfVectors(float a, float b)
	{
		float c = a - b;
		
		// Neighbours at a different x are horizontal, so the effect is turned 90 degrees; same x
		// means vertical and no turn.
		return Quaternion.Euler(0f, 0f, c != 0 ? 90: 0);
	}

}
