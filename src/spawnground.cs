/*
 * Builds a repeated ground strip at start and ends the level when the player reaches its end. One
 * second after Start, each target is cloned numberofreapeting+1 times, 48.05 units apart. While
 * the last target is being cloned, the x of its second-to-last clone places the big-enemy trigger
 * and sets the camera limit, the background spawners' right edge and the pickup range, and also
 * shifts this object right. When the player touches this object, the next scene by build index is
 * loaded.
 */
using UnityEngine;

public class spawnground : MonoBehaviour {

	public double numberofreapeting = 10;

	public Transform[] target;
	public GameObject boxtriggerbigenemy;
	private BoxCollider2D enemybox;

	public GameObject camera1;
	private CameraFollow camerafollowscript;

	public GameObject bigenemy;
	private Enemy bigenemyscript;


	public GameObject bus;
	private BackgroundPropSpawner busscript;
	
	
	public GameObject car;
	private BackgroundPropSpawner carscript;
	
	
	public GameObject swan;
	private BackgroundPropSpawner swanscript;
	
	public Vector3 enemybigpos;

	public GameObject pickup;
	private PickupSpawner pickupscript;
	// Use this for initialization
	void Start () {
		Invoke ("SpawnObject", 1.0f);

		enemybox = boxtriggerbigenemy.GetComponent<BoxCollider2D> ();

		camerafollowscript = camera1.GetComponent<CameraFollow> ();

		bigenemyscript = bigenemy.GetComponent<Enemy> ();


		busscript = bus.GetComponent<BackgroundPropSpawner> ();
		
		
		carscript = car.GetComponent<BackgroundPropSpawner> ();
		
		
		swanscript = swan.GetComponent<BackgroundPropSpawner> ();

		pickupscript = pickup.GetComponent<PickupSpawner> ();

	}
	
	// Update is called once per frame
	void Update () {
		




	}


	void SpawnObject(){

		for (int i =0; i<target.Length; i++) {
			Vector3 bpos = target[i].transform.position;

			// The bound is inclusive, so x runs from 0 to numberofreapeting and yields one more
			// clone than the field's value.
			for(double x=0;x <= numberofreapeting;x++){
				bpos+= new Vector3(48.05f,0f,0);
				Instantiate(target[i],bpos,Quaternion.identity);

				// Example with 10 repeats and a target at x=0: the clones sit from 48.05 to
				// 528.55. This branch runs at x=9 with bpos.x=480.5, so the camera limit becomes
				// 498.5 and the spawners start at 530.5.
				if((x == numberofreapeting-1)&&(i==target.Length-1)){

					enemybox.transform.position = new Vector3(bpos.x,2,0);

					camerafollowscript.maxXAndY = new Vector2(bpos.x+18,bpos.x+18);

					busscript.rightSpawnPosX = bpos.x+50;
					carscript.rightSpawnPosX = bpos.x+50;
					swanscript.rightSpawnPosX = bpos.x+50;

					this.transform.position += new Vector3(bpos.x+10,0,0);

					pickupscript.dropRangeRight = bpos.x;
				}

					
			}


		}

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") {
			// The build index is taken from the currently loaded scene, so the build order decides
			// which level comes next.
			Application.LoadLevel(Application.loadedLevel + 1);
		}
	}

}
