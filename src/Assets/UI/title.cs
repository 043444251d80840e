/*
 * Shows the title screen: in a 400-by-400 box centred on screen, one button loads pickcolor and
 * one loads credits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class title : MonoBehaviour {
	public GUIStyle style;
	public GUIStyle style2;
	public virtual void Start () {}

	public virtual void OnGUI () {
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		StartPrompt();
		GUILayout.EndArea();
	}

	public virtual void StartPrompt () {
		int width = 400;
		int height = 400;
		float borderX = Screen.width / 2;
		float borderY = Screen.height / 2;
		int offsetX = width / 2;
		int offsetY = height / 2;
		GUI.BeginGroup (new Rect (borderX - offsetX, borderY - offsetY, width, height));
		int w = 200;
		int h = 80;

		GUI.skin.button = style;
		// With integer division h/2/3 is 13, which puts this 200-by-80 button at (100, 187) in the
		// box.
		if(GUI.Button(new Rect(offsetX - w/2, offsetY- h/2/3, w, h), string.Empty)) {
			SceneManager.LoadScene("pickcolor");
		}

		GUI.skin.button = style2;
		// This 300-wide button sits at (50, 270), below the first one.
		if(GUI.Button(new Rect(offsetX - 150, offsetY - h/2 + 110, 300, h), string.Empty)) {
			SceneManager.LoadScene("credits");
		}
		GUI.EndGroup ();
	}
}
