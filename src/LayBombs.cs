using UnityEngine;

public class LayBombs : MonoBehaviour {

	public bool bombshoot;				// Set while the bomb button is held.
	public GameObject bomb;				// Prefab of the bomb.

	// Update is called once per frame
	void Update () {
		// One bomb for each press, laid at the player.
		if (bombshoot) {
			Instantiate (bomb, transform.position, Quaternion.identity);
			bombshoot = false;
		}
	}
}
