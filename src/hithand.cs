using UnityEngine;

public class hithand : MonoBehaviour {

	/// <summary>
	/// Set by the shooting button while its technique is held.
	/// </summary>
	public bool shoot;
	public bool shoot2;
	public bool shoot3;
	public bool shoot4;
	public bool shoot5;
	public bool shoot6;

	public int damage = 1;				// HP taken from an enemy for each hit.

	void OnTriggerEnter2D (Collider2D other) {
		// The hand hurts an enemy it touches only while a technique is held.
		Enemy enemy = other.GetComponent<Enemy> ();
		if (enemy != null && (shoot || shoot2 || shoot3 || shoot4 || shoot5 || shoot6))
			enemy.Hurtenemy (damage);
	}
}
