/*
 * Moves a collector toward the nearest coin on a fixed frame cadence. On every eighth unpaused
 * Update it scans all objects tagged coin and picks the closest by squared distance. It then takes
 * one 0.25-unit step along the axis with the larger gap. squarescript's OnGUI sets and clears
 * paused.
 */
using UnityEngine;

[System.Serializable]
public class collector : MonoBehaviour {

	public GameObject enemy;
	
	public int count = 0;
	public float r = 0;
	public int move = 2;
	public bool paused;
	
	// Use this for initialization
	public virtual void Start () {
		count = 0;
		paused = false;
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(!paused) {
			count++;
			if (count == 8) {
				float iX = 0.25f;
				float iY = 0.25f;
				GameObject[] coins = GameObject.FindGameObjectsWithTag("coin");
				double lowestDist = double.PositiveInfinity;
				float targetX = 0f;
				float targetY = 0f;
				GameObject target = null;
				// With no coins the loop never runs and the target stays (0, 0), so the collector
				// heads for the origin.
				for (int i = 0; i < coins.Length; i++){
					float dist = ((coins[i].transform.position.x - transform.position.x) * (coins[i].transform.position.x - transform.position.x) +
						(coins[i].transform.position.y - transform.position.y) * (coins[i].transform.position.y - transform.position.y));
					if (dist < lowestDist) {
						lowestDist = dist;
						target = coins[i];
					}
					targetX = target.transform.position.x;
					targetY = target.transform.position.y;
				}
				if (transform.position.x > targetX) iX = -0.25f;
				if (transform.position.y > targetY) iY = -0.25f;
				// When the two gaps are equal, the vertical branch runs. For example, from (1, 1)
				// toward (2, 1.5) the x gap of 1 beats 0.5, so x becomes 1.25.
				if (Mathf.Abs(targetX - transform.position.x) > Mathf.Abs(targetY - transform.position.y)) {
					if (move == 0) {
						// r holds x after the last horizontal step; if x now differs from it, the
						// collector first takes a 0.25 step downward.
						if (r != transform.position.x){
							move = 1;
							Vector3 stepY = transform.position;
							stepY.y = stepY.y - 0.25f;
							transform.position = stepY;
						}
					}
					move = 0;
					Vector3 posX = transform.position;
					posX.x = posX.x + iX;
					transform.position = posX;
					r = transform.position.x;
				}
				else {
					if (move == 1) {
						if (r != transform.position.y) {
							move = 0;
							Vector3 stepX = transform.position;
							stepX.x = stepX.x - 0.25f;
							transform.position = stepX;
						}
					}
					Vector3 posY = transform.position;
					posY.y = posY.y + iY;
					transform.position = posY;
				}
				count = 0;
			}
		}
	}

	public virtual void OnCollisonEnter2D(Collision2D hit) {
		print("hit");
		if (hit.gameObject.tag == "wall")
			print("hit wall");
	}
}
