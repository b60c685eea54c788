using UnityEngine;

public class CameraFollow : MonoBehaviour {

	public Vector2 maxXAndY;			// The maximum x and y coordinates the camera can have.
	public Vector2 minXAndY;			// The minimum x and y coordinates the camera can have.

	private Transform player;

	void Awake () {
		player = GameObject.FindGameObjectWithTag ("Player").transform;
	}

	void LateUpdate () {
		// Follow the player, kept within the limits.
		float targetX = Mathf.Clamp (player.position.x, minXAndY.x, maxXAndY.x);
		float targetY = Mathf.Clamp (player.position.y, minXAndY.y, maxXAndY.y);
		transform.position = new Vector3 (targetX, targetY, transform.position.z);
	}
}
