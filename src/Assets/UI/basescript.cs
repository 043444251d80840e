/*
 * Places a home marker over a grid tile by storing it in the shared tilescript cells array and
 * tagging it home.
 */
using UnityEngine;

[System.Serializable]
public class basescript : MonoBehaviour {

	public GameObject prefab;
	public GameObject[,] cells;
	public float rows = 0;
	public float columns = 0;
	public tilescript ts;
	public virtual void Start () {
		rows = 7;
	}

	public virtual void Update () {}

	/// <summary>
	/// pos must be a tile centre: (3.5, -2.5) truncates to slot [3, 2], and this overwrites that
	/// slot's tile reference.
	/// </summary>
	public virtual void makeHome(Vector3 pos){
		// Instantiate the prefab for the cell
		ts.cells[(int)pos.x, (int)(-pos.y)] = Instantiate(prefab, new Vector3(pos.x, pos.y, 0), Quaternion.identity);
		ts.cells[(int)pos.x, (int)(-pos.y)].layer = 2;
		ts.cells[(int)pos.x, (int)(-pos.y)].tag = "home";
	}
}
