using UnityEngine;
/// <summary>
/// Sets how many seconds will trigger the Generec Input TriggerScript.
/// </summary>
/// <description>
/// Need to start the command generec input with almost one message.
/// Generec Inpust is the serie of inputs avaliable in Unity, try to put all in GenerecInputsTriggers,
/// but necessite crease other archive with the same logic.
/// </description>
/// <use>
/// 1. Configure your general inputs in GenerecInputsTrigger.
/// 2. Insert at list one action.
/// 3. Select one componente, may be from you, or another from unity
/// 4. Select the entire name of the function you wish, remember that this same function can't recieve parameters
/// </use>
[System.Serializable]
internal class Actions
{
	//<<Declaração de Variáveis>>
	public MonoBehaviour componentTarget;
	/// <summary>
	/// Delay in seconds counted from the moment the trigger fires; zero makes the action run in the
	/// same frame as the trigger.
	/// </summary>
	[Range(0, 10)]public float clok;
	public string function;
	/// <summary>
	/// Cleared once the action has been sent, so each action runs at most once per component
	/// lifetime.
	/// </summary>
	public bool avaliable = true;
}
