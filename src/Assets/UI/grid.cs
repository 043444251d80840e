/*
 * Declares a cell record that starts white, and a component that caches its renderer on Start and
 * prints the centre of its world bounds.
 */
using UnityEngine;

[System.Serializable]
public class GridCell {
	public Color color;
	public bool filling;

	public GridCell() {
		color = Color.white;
	}
}

[System.Serializable]
public class grid : MonoBehaviour {
	public int width = 20;
	public int height = 20;
	public GridCell[,] cells;
	public float cellSize = 1.0f;
	public Renderer bound;

	// Use this for initialization
	public virtual void Start () {
		// Needs a Renderer on the same object.
		bound = GetComponent<Renderer>();
		Vector3 center = bound.bounds.center;
		print(center);
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
}
