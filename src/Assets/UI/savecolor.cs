/*
 * Holds the chosen square colour in a static field across scene loads and prints it every frame.
 */
using UnityEngine;

[System.Serializable]
public class savecolor : MonoBehaviour {
	public static Color sqColor;
	
	public virtual void Awake () {
		DontDestroyOnLoad(this);
	}
	
	public virtual void Update () {
		print("color");
		print(sqColor);
	}
}
