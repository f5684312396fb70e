using UnityEngine;

[System.Serializable]
internal class Layout
{	
	//Configuração inicial de um Layout
	[Group("Keyboard")][SerializeField]
	public string[] buttonsStringUp;
				
	[Group("Keyboard")][SerializeField]
	public string[] buttonsStringLow;

	//Skins
	public Texture backgroundSkin;
	public Texture buttonSkin;

	//número de colunas
	[Range(1, 15)]
	public int colluns = 1;
	
	[HideInInspector]
	public Vector2 layoutDispose;

	[Group("Extra Buttons")][SerializeField]
	public bool showCapsButton; //show or not the botton

	[Group("Extra Buttons")][SerializeField]
	public bool showBackwardButton = true;
	
	[Group("Extra Buttons")][SerializeField]
	public bool showFinishButton = true;
	
	[Group("Extra Buttons")][SerializeField]
	public bool showEnterButton = false;
}

public class VirtualKeyboard : PimpedMonoBehaviour 
{
	[SerializeField]
	[Group("Debug")]
	private bool showVirtualKeyboard;
	
	//referency classes
	[Group("Configuration")][SerializeField]private ScaleScreen ssc = default(ScaleScreen);
	[Group("Configuration")][SerializeField]private Layout[] layout = default(Layout[]);
	[Group("Configuration")][SerializeField]private GUISkin skin = default(GUISkin);
	[Group("Configuration")][SerializeField]private StringEditingList Str = default(StringEditingList);

	//control possible variables uses;
	[Group("Configuration")][SerializeField]
	public Vector2 startPositionButtons;

	[Group("Configuration")][SerializeField]
	private Vector2 nextPositionButtons =  new Vector2(0f,0f);

	private Vector2 positionCorrection = new Vector2(1,0);
	
	//Control of the index of layout used
	private int lenghtButtonList = 0, currentSkin = 0;

	//Buttons activation
	private bool backwordButton = true, fixaButton = true, cloaseButton = true, enterButton = true, activeCapsLook = true, clearAll = false;
	[SerializeField]
	private string outputText = string.Empty;
	
	public bool IsActived()
	{
		return showVirtualKeyboard;
	}
	
	/// <summary>
	/// Reloads the text.
	/// </summary>
	/// <param name='s'>
	/// S.
	/// </param>
	public void ReloadText(ref string s)
	{
		// Only the value is copied; the ref does not link the keyboard to the string later.
		outputText =  s;
	}
	
	/// <summary>
	/// Raises the active menu event.
	/// set all bools to the original positions.
	/// </summary>
	/// <param name='index'>
	/// number that verify the index of layout.
	/// </param>
	public void ActiveMenu(int index = 0)
	{
		activeCapsLook = true;
		showVirtualKeyboard = true;
		currentSkin = index;
		// Both key lists are read with this length, so buttonsStringLow must be at least as long
		// as buttonsStringUp.
		lenghtButtonList = layout[index].buttonsStringUp.Length;
		
		// Opening always starts empty; ReloadText after this call puts the stored value back.
		outputText = string.Empty;
	}
	
	/// <summary>
	/// Update Send the string dispose.
	/// </summary>
	private void Update()
	{
		// Each frame pushes the text out; an empty text is ignored by SetString.
		Str.SetString(Str.sfID , outputText);
	}

	/// <summary>
	/// Draw all the times the buttons.
	/// OnGUI.
	/// </summary>
	private void OnGUI()
	{
		if(!showVirtualKeyboard)
			return;
		
		if(skin != null)
			GUI.skin = skin;

		GUI.matrix = ssc.guiScale;
		GUI.depth = 0;

		// Reset on each OnGUI pass so the grid starts at the top-left key.
		positionCorrection = new Vector2(0F, 0F);
		
		
		// The special keys are refreshed each pass; each is drawn once at the first row end and
		// cleared.
		backwordButton = layout[currentSkin].showBackwardButton;
		fixaButton = layout[currentSkin].showCapsButton;
		cloaseButton = layout[currentSkin].showFinishButton;
		enterButton = layout[currentSkin].showEnterButton;
		
		//buffer de gasto computacional.
		if(layout[currentSkin].layoutDispose.x != layout[currentSkin].colluns - 1 || layout[currentSkin].layoutDispose.y == 0)
		{
			// layoutDispose.x is the last column index, so the grid is measured again only when
			// colluns changes, or when no rows were measured yet (one column).
			layout[currentSkin].layoutDispose.x = layout[currentSkin].colluns - 1;
			
			// The division is in floats; for example 26 keys with 5 columns gives 26/5 = 5.2, so 6
			// rows.
			layout[currentSkin].layoutDispose.y = Mathf.CeilToInt(lenghtButtonList / (layout[currentSkin].layoutDispose.x + 1));
		}
		
		//local final correspondente ao dois pontos cima do mouse.
		GUI.Box(new Rect(startPositionButtons.x + layout[currentSkin].buttonSkin.width * positionCorrection.x,
		                 startPositionButtons.y + layout[currentSkin].buttonSkin.height * positionCorrection.y, 
		                 layout[currentSkin].buttonSkin.width * (layout[currentSkin].layoutDispose.x + 3),
			             layout[currentSkin].buttonSkin.height * layout[currentSkin].layoutDispose.y),
			                string.Empty);
		
		for(int i = 0; i < lenghtButtonList; i++)
		{
			if(GUI.Button(new Rect(startPositionButtons.x + layout[currentSkin].buttonSkin.width * positionCorrection.x, 
			                       startPositionButtons.y + layout[currentSkin].buttonSkin.height * positionCorrection.y, 
			                       layout[currentSkin].buttonSkin.width * 0.8f, 
			                       layout[currentSkin].buttonSkin.height * 0.8f), activeCapsLook ? 
			              			layout[currentSkin].buttonsStringUp[i] : layout[currentSkin].buttonsStringLow[i])
			                                   )
			{
				outputText += activeCapsLook ? layout[currentSkin].buttonsStringUp[i] : layout[currentSkin].buttonsStringLow[i];
			}
			
			positionCorrection.x++;
			
			// Past the last column a row ends, and its special key is placed just right of it.
			if(positionCorrection.x > layout[currentSkin].layoutDispose.x )
			{
				UseSpecialKeysOnEndLine(positionCorrection);
				
				positionCorrection.x = 0;
				
				positionCorrection.y++;
			}
		}
	}
	
	/// <summary>
	/// Uses the special keys on end line in layout.
	/// </summary>
	/// <param name='pos'>
	/// Position is a value in two dimensions, specify the x and y values.
	/// X value is correspondent to the index of special button
	/// Y value is correspondente to the total of linear roles in this layout
	/// </param>
	private void UseSpecialKeysOnEndLine(Vector2 pos)
	{
		if(backwordButton)
		{
			if (GUI.Button(new Rect(startPositionButtons.x + layout[currentSkin].buttonSkin.width * positionCorrection.x,
			                        startPositionButtons.y + layout[currentSkin].buttonSkin.height * positionCorrection.y, 
			                        layout[currentSkin].buttonSkin.width * 1.6f, layout[currentSkin].buttonSkin.height * 0.8f),
			                                "Apagar")
			    )
			 				{
								// Removing by the length of the stored string keeps the keyboard
								// text matched to it; one char or less clears both, since
								// SetString will not store an empty text.
								if(outputText.Length > 1)
									outputText = outputText.Remove(Str.GetStringLength() - 1);
								else
								{
									Str.ForceSetString(Str.sfID);
								
									outputText = string.Empty;
								}
							}
            backwordButton = false;
		}
		else if(fixaButton)
		{
			if(GUI.Button(new Rect(startPositionButtons.x + layout[currentSkin].buttonSkin.width * positionCorrection.x , 
			                       startPositionButtons.y + layout[currentSkin].buttonSkin.height * positionCorrection.y, 
			                       layout[currentSkin].buttonSkin.width * 1.6f, layout[currentSkin].buttonSkin.height *(0.8f)),
			                                "A - a")
			    )
			{
				activeCapsLook = !activeCapsLook;
			}
            fixaButton = false;
		}
		else if(cloaseButton)
		{
			if(GUI.Button(new Rect(startPositionButtons.x + layout[currentSkin].buttonSkin.width * positionCorrection.x , 
			                       startPositionButtons.y + layout[currentSkin].buttonSkin.height * positionCorrection.y, 
			                       layout[currentSkin].buttonSkin.width * 1.6f, layout[currentSkin].buttonSkin.height * 0.8f),
			                                "Fechar")
			    )
			{
				// Closing clears the selection, so the next SetEditString starts a new edit.
				Str.sfID = -1;
				showVirtualKeyboard = false;
			}
			cloaseButton = false;
		}
		else if(enterButton)
		{
			if(GUI.Button(new Rect(startPositionButtons.x + layout[currentSkin].buttonSkin.width * positionCorrection.x , 
			                      startPositionButtons.y + layout[currentSkin].buttonSkin.height * positionCorrection.y, 
			                      layout[currentSkin].buttonSkin.width * 1.6f, layout[currentSkin].buttonSkin.height * 0.8f),
			                                "Enter")
			    )
			{
				// A line break is added to the text only, not to a key.
				outputText += "\n";
			}
            enterButton = false;
		}
	}
}
