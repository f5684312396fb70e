/*
 * Dialogue data: each node holds a speaker name and text, a next node index or a two-answer
 * choice, and a method name sent to a component.
 */
using UnityEngine;

[System.Serializable]
internal class Choise
{
	public string responseOne, responseTwo;
	public int nod1, nod2;
}

[System.Serializable]
internal class MonoSpace
{
	public MonoBehaviour mono; 
	public string function;
	public void Send()
	{
		if(mono != null)
			mono.SendMessage(function);
	}
}

[System.Serializable]
internal class Nods
{
	public int indexReference;

	public string name = "???", text;

	public bool flipImage;

	public int personagem, nextNod; public MonoSpace Function;

	public bool question;

	public Choise cho;
}	
