using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public bool facingRight = true;			// For determining which way the player is currently facing.
	public bool jumpbool;					// Set while the jump button is held.
	public float h;							// Horizontal input from the touch buttons: -1, 0 or 1.

	public float maxSpeed = 5f;				// The fastest the player can travel in the x axis.
	public float jumpSpeed = 8f;			// The upward speed of a jump.
	public float fallSpeed = 20f;			// Upward speed lost each second while off the ground.

	private Transform groundCheck;			// A position marking where to check if the player is grounded.
	private Rigidbody2D body;

	void Awake () {
		groundCheck = transform.Find ("groundCheck");
		body = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {
		// The player is grounded if the groundCheck point lies inside a solid collider that is not its own.
		bool grounded = false;
		foreach (Collider2D c in Physics2D.OverlapPointAll (groundCheck.position, 1))
			if (!c.isTrigger && c.transform.root != transform)
				grounded = true;

		float vy = body.velocity.y;
		if (grounded)
			vy = jumpbool ? jumpSpeed : 0;
		else
			vy -= fallSpeed * Time.deltaTime;
		body.velocity = new Vector2 (h * maxSpeed, vy);

		// Turn to face the way the player moves.
		if ((h > 0 && !facingRight) || (h < 0 && facingRight))
			Flip ();
	}

	void Flip () {
		facingRight = !facingRight;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}
}
