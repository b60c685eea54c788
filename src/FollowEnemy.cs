using UnityEngine;

public class FollowEnemy : MonoBehaviour {
	
	public Vector3 offset;
	public Transform Enemy;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Follows Enemy each frame at a fixed offset.
		transform.position = Enemy.position+offset;
	}
}
