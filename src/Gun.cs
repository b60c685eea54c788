using UnityEngine;

public class Gun : MonoBehaviour {
	
	public Rigidbody2D rocket;						// Prefab of the rocket.
	public float speed = 20f;						// The speed the rocket will fire at.
	public bool shoot;

	private PlayerControl playerCtrl;
	private Animator anim;


	void Awake()
	{
		// Setting up the references.
		anim = transform.root.gameObject.GetComponent<Animator>();
		// The Animator and PlayerControl come from the root object, so the gun must sit under the
		// player.
		playerCtrl = transform.root.GetComponent<PlayerControl>();
	}
	
	void Update ()
	{
		// If a shot has been requested...
		if(shoot)
		{
			// ... set the animator Shoot trigger parameter and play the audioclip.
			anim.SetTrigger("Shoot");
			GetComponent<AudioSource>().Play();

			// If the player is facing right...
			if(playerCtrl.facingRight)
			{
				// ... instantiate the rocket facing right and set it's velocity to the right. 
                Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.identity);
                bulletInstance.velocity = new Vector2(speed, 0);
			}
			else
			{
				// Otherwise instantiate the rocket facing left and set it's velocity to the left.
                Rigidbody2D bulletInstance = Instantiate(rocket, transform.position, Quaternion.Euler(new Vector3(0, 0, 180f)));
                bulletInstance.velocity = new Vector2(-speed, 0);
            }
		}

		// Set the shoot parameter back to false.
		shoot = false;
	}
}
