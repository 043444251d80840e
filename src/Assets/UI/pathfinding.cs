/*
 * Moves this object toward the object tagged Player, found once in Start, at moveSpeed units per
 * second.
 */
using UnityEngine;

[System.Serializable]
public class pathfinding : MonoBehaviour {

	public Transform target;
	public int moveSpeed = 2;
	public Transform myTransform;
	
	public virtual void Awake () {
		myTransform = transform;
	}
	
	public virtual void Start () {
		GameObject go = GameObject.FindWithTag("Player");
		target = go.transform;
	}
	
	public virtual void Update () {
		// At 2 units per second and 0.02-second frames this is 0.04 units, and MoveTowards never
		// overshoots the target.
		float step = moveSpeed * Time.deltaTime;

		myTransform.position = Vector3.MoveTowards(myTransform.position, 
			target.position, step);
	}
}
