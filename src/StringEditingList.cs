using UnityEngine;

public class StringEditingList : MonoBehaviour 
{
	[SerializeField]
	private VirtualKeyboard vtk;

	[SerializeField]
	private string[] stringList;

	/// <summary>
	/// -1 means no string is being edited; the keyboard close button sets it back to -1.
	/// </summary>
	[SerializeField]
	public int sfID = -1;
	
    /// <summary>	
    /// Call the Virtual Keyboard interface to add the string elements.
    /// </summary>
    /// <param name='id'>
    /// defines the index of the string used.
    /// </param>
    /// <param name='pos'>
    /// operates the position of Virtual Keyboard, it is restring for the vertical values, to non alterating this value set to 0
    /// </param>
    /// <param name='skin'>
    /// is used the index of layout, set the value to 0 to set the first layout
    /// </param>
	public void SetEditString(int id, float pos = 0, int skin = 0)
	{
		//Active the VirtualKyboard interface.
		vtk.ActiveMenu(skin);
		
		//Test if the value give is anything, R<0
		if(pos != 0)
			vtk.startPositionButtons.y = pos;
		
		// Either way the stored string is loaded into the keyboard, so editing goes on from it.
		if(sfID == id)
		{
	    	//After the values are setted, we need to reload the text information.
			vtk.ReloadText(ref stringList[id]);
		}
		else
		{
			this.sfID = id;
			vtk.ReloadText(ref stringList[id]);
		}
	}
	
	
	/// <summary>
	/// Gets the length of the editing string.
	/// </summary>
	/// <returns>
	/// The string length.
	/// </returns>
	public int GetStringLength()
	{
		// Throws while sfID is -1, so only call this while a string is selected.
		return stringList[sfID].Length;
	}
	
	//allows to use outside of this script
	public void ForceSetString(int id)
	{
		stringList[id] = string.Empty;
	}
		
	//allows to use outside of this script
	public void SetString(int id, string mod)
	{
		// An empty text never overwrites, so the keyboard cannot clear a string through here;
		// ForceSetString exists for that.
		if(id >= 0 && mod != string.Empty)
			stringList[id] = mod;
	}
	

	//allows to use outside of this script
	public string GetString(int id)
	{
		return stringList[id];
	}
	
	//allows to use outside of this script
	public bool GetVirtualKeyboardHidden()
	{
		return !vtk.IsActived();
	}
}
