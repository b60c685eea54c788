using UnityEngine;

public class PickupSpawner : MonoBehaviour {

	public GameObject pickup;			// The pickup to be dropped.
	public float dropRangeLeft;			// Smallest x coordinate a pickup can drop at.
	public float dropRangeRight;		// Largest x coordinate a pickup can drop at.
	public float spawnTime = 5f;		// Seconds between pickups.

	// Use this for initialization
	void Start () {
		Invoke ("Spawn", spawnTime);
	}

	void Spawn () {
		Vector3 dropPos = new Vector3 (Random.Range (dropRangeLeft, dropRangeRight), transform.position.y, 0);
		Instantiate (pickup, dropPos, Quaternion.identity);
		Invoke ("Spawn", spawnTime);
	}
}
