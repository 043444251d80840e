/*
 * Builds the tile grid at Start from columns by rows copies of prefab. Each copy is centred at (i
 * + 0.5, -j - 0.5), so rows run downward, and goes on layer 3 with the tag tile and a trigger
 * collider. makeHome in basescript and enemybasescript later overwrites slots of cells.
 */
using UnityEngine;

[System.Serializable]
public class tilescript : MonoBehaviour {
	
	public GameObject prefab;
	public GameObject[,] cells;
	public float rows = 0;
	public float columns = 0;
	// Use this for initialization
	public virtual void Start () {
		cells = new GameObject[(int)columns, (int)rows];
		for (int i = 0; i < columns; i += 1) {
			for (int j = 0; j < rows; j += 1) {
				// Instantiate the prefab for the cell
				cells[i, j] = Instantiate(prefab, new Vector3(i + 0.5f, -j - .5f, 0), Quaternion.identity);
				cells[i, j].layer = 3;
				addCollider(cells[i, j]);
				cells[i, j].tag = "tile";
			}
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {}

	public virtual void addCollider(GameObject tile){
		tile.AddComponent<BoxCollider2D>();
		tile.GetComponent<Collider2D>().isTrigger = true;
		tile.AddComponent<Rigidbody2D>();
		tile.GetComponent<Rigidbody2D>().mass = 0;
		tile.GetComponent<Rigidbody2D>().gravityScale = 0;
	}

	public virtual void OnTriggerEnter2D(Collider2D hit) {
		
	}

}
