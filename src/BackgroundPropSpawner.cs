using UnityEngine;

public class BackgroundPropSpawner : MonoBehaviour {

	public Rigidbody2D backgroundProp;	// The prop to be spawned.
	public float rightSpawnPosX;		// The x coordinate where props spawn.
	public float spawnTime = 3f;		// Seconds between props.
	public float speed = 2f;			// How fast props move left.

	// Use this for initialization
	void Start () {
		Invoke ("Spawn", spawnTime);
	}

	void Spawn () {
		Vector3 spawnPos = new Vector3 (rightSpawnPosX, transform.position.y, 0);
		Rigidbody2D prop = Instantiate (backgroundProp, spawnPos, Quaternion.identity);
		prop.velocity = new Vector2 (-speed, 0);
		Invoke ("Spawn", spawnTime);
	}
}
