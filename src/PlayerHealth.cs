using UnityEngine;

public class PlayerHealth : MonoBehaviour {

	public float health = 100f;			// The player's health.
}
