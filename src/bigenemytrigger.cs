/*
 * Trigger zone that spawns one big enemy when the player first enters it. The enemy appears 30
 * units to the right at height 10, and its speed and both health values are set from the inspector
 * fields.
 */
using UnityEngine;

public class bigenemytrigger : MonoBehaviour {

	public GameObject bigenemy;
	private Enemy bigenemyscript;
	private GameObject bigenemyobject;
	private bool bigenemyexist;

	public float enemyspeed = 0.3f;
	public int enemypower = 20;

	// Use this for initialization
	void Start () {
		bigenemyscript = bigenemy.GetComponent<Enemy>();
	}

	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter2D(Collider2D other)
	{	
		if (other.tag == "Player"&&!bigenemyexist) {

			Vector3 bigenemypos = new Vector3 (this.transform.position.x+30,10,0);
			bigenemyobject = Instantiate (bigenemy, bigenemypos, this.transform.rotation);
			bigenemyscript = bigenemyobject.GetComponent<Enemy>();
			bigenemyscript.moveSpeed = enemyspeed;
			bigenemyscript.HP = enemypower;
			bigenemyscript.health = enemypower;
			// This latch makes later entries by the player spawn nothing more.
			bigenemyexist = true;
		}
	}
}
