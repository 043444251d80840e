/*
 * Shows the colour picker: five 50-pixel buttons in a row below screen centre. Each one stores a
 * colour in the static savecolor.sqColor and loads level1, where squarescript's Start reads the
 * colour to tint the player square.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class pickcolor : MonoBehaviour {
	public GUIStyle pink;
	public GUIStyle blue;
	public GUIStyle green;
	public GUIStyle yellow;
	public GUIStyle purple;
	public Color sqColor;
	public GameObject colorObj;
	public savecolor colorScript;

	public virtual void Start () {
		colorScript = colorObj.GetComponent<savecolor>();
	}

	public virtual void Update () {}

	public virtual void OnGUI () {
		// Make a group on the center of the screen
		int width = Screen.width;
		int height = Screen.height;
		float borderX = Screen.width / 2;
		float borderY = Screen.height / 2;
		int offsetX = width / 2;
		int offsetY = height / 2;
		// The group spans the whole screen, so offsetX and offsetY are simply the screen centre.
		GUI.BeginGroup (new Rect (borderX - offsetX, borderY - offsetY, width, height));
		int w = 50;
		int h = 50;

		GUI.skin.button = pink;
		// The buttons sit 70 pixels below centre and 60 pixels apart: this one is centred, and the
		// others are shifted by -60, -120, +60 and +120.
		if(GUI.Button(new Rect(offsetX - w / 2, offsetY - h / 2 + 70, w, h), string.Empty)) {
			// Each channel is an 8-bit value divided by 255 to fit Color's 0 to 1 range, and alpha
			// is fully opaque.
			savecolor.sqColor = new Color((float)254/255, (float)128/255,(float)164/255, 1);
			SceneManager.LoadScene("level1");
		}
		GUI.skin.button = blue;
		if(GUI.Button(new Rect(offsetX - w / 2 - 60, offsetY - h / 2 + 70, w, h), string.Empty)) {
			savecolor.sqColor = new Color((float)110/255, (float)216/255,(float)233/255, 1);
			SceneManager.LoadScene("level1");
		}
		
		GUI.skin.button = green;
		if(GUI.Button(new Rect(offsetX - w / 2 - 120, offsetY - h / 2 + 70, w, h), string.Empty)) {
			savecolor.sqColor = new Color((float)145/255, 1,(float)165/255,1);
			SceneManager.LoadScene("level1");
		}
		
		GUI.skin.button = yellow;
		if(GUI.Button(new Rect(offsetX - w / 2 + 60, offsetY - h / 2 + 70, w, h), string.Empty)) {
			savecolor.sqColor = new Color(1, 1, (float)171/255, 1);
			SceneManager.LoadScene("level1");
		}
		
		GUI.skin.button = purple;
		if(GUI.Button(new Rect(offsetX - w / 2 + 120, offsetY - h / 2 + 70, w, h), string.Empty)) {
			savecolor.sqColor = new Color((float)194/255, (float)144/255,(float)200/255, 1);
			SceneManager.LoadScene("level1");
		}

		GUI.EndGroup ();
	}
}
