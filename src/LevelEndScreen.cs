/*
 * Draws an end-of-level screen with immediate-mode GUI: a background chosen by wl, texture buttons
 * that each load their nextLevel when clicked, the level name rotated by angle, and a rank image
 * picked by rankId. Start must run before OnGUI, because the GUI matrix comes from the ScaleScreen
 * on the main camera.
 */
using UnityEngine;

[System.Serializable]
class Information {
  public string levelName;
  public int rankId;
  public Texture [] rankImage;
  public Rect rankPosition = new Rect(0, 0, 256, 256);
}
[System.Serializable]
class Buttons {
  public Texture texture;
  public Vector2 position;
  public string nextLevel;

  /// <summary>
  /// Width and height come from the texture's pixel size.
  /// </summary>
  public Rect Size () {
    return new Rect(position.x, position.y, texture.width, texture.height);
  }
}

public class LevelEndScreen : PimpedMonoBehaviour {

  public int wl;
  public GUISkin skin;
  [SerializeField] Information infos;
  [SerializeField] Texture [] background;
  [SerializeField] Buttons [] buttons;
  [SerializeField, Range(0, 180)] float angle;
  [SerializeField] Rect levelNameDisplay;
  ScaleScreen SSc;
  Rect fullScreen = new Rect(0, 0, 484, 804);

	void Start () {
    SSc = Camera.main.gameObject.GetComponent<ScaleScreen>();
	}

	void OnGUI () {
		GUI.matrix  = SSc.guiScale;
		GUI.skin = skin;
		GUI.DrawTexture(fullScreen, background[wl]);
    foreach (Buttons buts in buttons) {
      if (GUI.Button(buts.Size(), buts.texture))
        Application.LoadLevel(buts.nextLevel);
    }

	  // The pivot is the left-middle point of the label rect, so rect (10, 20, 200, 40) rotates
	  // about (10, 40).
	  Vector2 center = new Vector2(levelNameDisplay.x, levelNameDisplay.y 
        + levelNameDisplay.height / 2);

    GUIUtility.RotateAroundPivot(angle, center);       
	  GUI.Label(levelNameDisplay, infos.levelName);
    // Rotating back restores the GUI matrix so the rank image is drawn unrotated.
    GUIUtility.RotateAroundPivot(-angle, center);       

    GUI.DrawTexture(infos.rankPosition, infos.rankImage[infos.rankId]);    

	}
}
