/*
 * Measures the screen against an 800 by 480 reference size, building a GUI scale matrix and
 * one-percent units for other scripts, and plays sounds by index.
 */
using UnityEngine;
using System;

public class ScaleScreen : PimpedMonoBehaviour
{
	[SerializeField]public Camera cam;
	
	//REVISED
	[SerializeField]
	public float percentX, redimensionPercentX, percentY, redimensionPercentY;
		
	[SerializeField]
	private float nativeWidth = 800.0f, nativeHeight = 480.0f;
	
	public float screenWidth, screenHeight;
		
	[HideInInspector]
	public int scale = 1;
		
	[HideInInspector]
	public Matrix4x4 guiScale;
		
	[SerializeField]
	public GUISkin skin;	
		
	[SerializeField]
	public Texture erroTexture;
	
	[SerializeField]
	private Texture checkAreaTextute;
	
	[SerializeField]
	private AudioSource[] audios;

	private void ScreenPercent() 
	{ 
		screenWidth = Screen.width;
		
		screenHeight = Screen.height;
		
		redimensionPercentX = screenWidth / nativeWidth;
		
		// Rounded to two decimals; a 1280 wide screen gives 1280 / 800 = 1.6.
		redimensionPercentX = (float)Math.Round(redimensionPercentX, 2);
		
		redimensionPercentY = screenHeight / nativeHeight;	
		
		redimensionPercentY = (float)Math.Round(redimensionPercentY, 2);

		// Lets GUI laid out in 800 by 480 coordinates fill the real screen once assigned to
		// GUI.matrix.
		guiScale.SetTRS(new Vector3(0,0,0), Quaternion.identity, new Vector3(redimensionPercentX, redimensionPercentY, 1));
		
		// One percent of the screen size, so a 480 high screen gives 4.8.
		percentX = (float)(screenWidth * 0.01);
		
		percentX = (float)Math.Round(percentX, 2);
		
		percentY = (float)(screenHeight * 0.01);
		
		percentY = (float)Math.Round(percentY, 2);
	}

	private void Awake()
	{
		if(cam == null)
			cam = transform.GetComponent<Camera>();
		
		print("Aspect Cam: " + cam.aspect);
		// The camera aspect is forced to 0.6 whatever the screen's own ratio.
		cam.aspect = 0.6f;
		ScreenPercent();
	}
	
	public void PlaySound(int id)
	{
		audios[id].Play();
	}

	public bool ValidateScreenSize()
	{
		// Refreshes the stored size before comparing it with the reference.
		screenWidth = Screen.width;
        screenHeight = Screen.height;
        
		if (screenWidth == nativeWidth && screenHeight == nativeHeight)
			return true;
		
		return false;
	}
	
	private void OnGUI() 
	{
	}
}
