using UnityEngine;

public class Enemy : MonoBehaviour {

	public float moveSpeed = 2f;		
	public int HP = 2;			
	public Sprite deadEnemy;
	public Sprite damagedEnemy;	
	public AudioClip[] deathClips;	
	public float deathSpinMin = -100f;		
	public float deathSpinMax = 100f;	
	public GameObject hundredPointsUI;
	public bool right = true;
	
    private SpriteRenderer ren;
    private Transform frontCheck;
	public bool dead = false;			
	private Score score;

    public AudioClip[] enemybigvoice;
    public bool left;
    public float health = 20f;       // The enemies current health of 20

    private AudioSource sourcesound;

    private GameObject player;

    private PlayerHealth playerhealth;
    private Animator anim;

    private SpriteRenderer healthBar;
    private Vector3 healthScale;

    void Awake() {

	    ren = transform.Find("body").GetComponent<SpriteRenderer>();
	    frontCheck = transform.Find("frontCheck").transform;
	    score = GameObject.Find("Score").GetComponent<Score>();

        sourcesound = GetComponent<AudioSource>();
        player = GameObject.FindGameObjectWithTag("Player");
        anim = GetComponentInChildren<Animator>();


        // health is overwritten with HP here, so the bar tracks HP rather than the 20 set on the
        // field.
        healthBar = transform.Find("EnemyHealthBar").GetComponentInChildren<SpriteRenderer>();

        // Setting the current health when the enemy first spawns.
        health = HP;

        // Getting the intial scale of the healthbar (whilst the enemy has full health).
        healthScale = healthBar.transform.localScale;

    }
	
	void FixedUpdate () {

        if (player != null && player.GetComponent<PlayerHealth>().health > 0)
        {
            float playerX = player.transform.position.x;
            float enemyX = transform.position.x;

            // The right and left flags make the enemy flip only when the player crosses to its
            // other side, not on every physics step.
            if (playerX > enemyX && right == true)
            {
                Flip();
                right = false;
                left = true;

            }

            if (playerX < enemyX && left == true)
            {
                Flip();
                left = false;
                right = true;

            }

        }


        // Layer mask 1 limits the probe to the Default layer. The break stops several obstacle
        // hits from flipping it back and forth in one step.
        Collider2D[] frontHits = Physics2D.OverlapPointAll(frontCheck.position, 1);
        foreach (Collider2D c in frontHits)
	    {
            if (c.tag == "Obstacle")
	        {
                Flip();
	            break;
	        }
	    }

	    // Walk direction follows the sign of the x scale: a positive scale moves left, so Flip
	    // also reverses movement.
	    GetComponent<Rigidbody2D>().velocity = new Vector2(transform.localScale.x * -moveSpeed, GetComponent<Rigidbody2D>().velocity.y);

        if (HP == 1 && damagedEnemy != null)
            ren.sprite = damagedEnemy;

	    // Death sets dead, so this fires once even while HP stays at or below zero.
	    if (HP <= 0 && !dead)
            Death();
	}

    public void Hurt()
    {
        // Simple chip of enemy's health, used for bullets
        HP--;
        health = HP;

        // Updating the healthbar.
        UpdateHealthBar();

        sourcesound.enabled = true;


    }


    public void Death()
	{
        SpriteRenderer[] spritesInChildren = GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer s in spritesInChildren)
            s.enabled = false;

        ren.enabled = true;
        ren.sprite = deadEnemy;
		
		score.score += 100;
		
		dead = true;
		
		GetComponent<Rigidbody2D>().fixedAngle = false;

		GetComponent<Rigidbody2D>().AddTorque(Random.Range(deathSpinMin,deathSpinMax));

	    // Triggers no longer collide physically, so the spinning corpse stops blocking the ground
	    // and player.
	    Collider2D[] cols = GetComponents<Collider2D>();
		foreach(Collider2D c in cols)
        {
	        c.isTrigger = true;
        }

	    Collider2D[] childCols = GetComponentsInChildren<Collider2D>();
        foreach (Collider2D c in childCols)
        {
            c.isTrigger = true;
        }

        // The upper bound is exclusive, so every clip can be picked, but deathClips must not be
        // empty.
        int i = Random.Range(0, deathClips.Length);
        AudioSource.PlayClipAtPoint(deathClips[i], transform.position);

        Vector3 scorePos = transform.position;
		scorePos.y += 1.5f;
		Instantiate(hundredPointsUI, scorePos, Quaternion.identity);
        anim.SetTrigger("Die");

    }

	public void Flip () {		

	    Vector3 enemyScale = transform.localScale;
        enemyScale.x *= -1;
        transform.localScale = enemyScale;
    }





    public void Hurtenemy(int damageamount)
    {
        // Reducing the variable by an amount.
        HP -= damageamount;

        health = HP;

        // Updating the healthbar.
        UpdateHealthBar();

        // Enabling the audio source when hurt.
        sourcesound.enabled = true;

    }

    void UpdateHealthBar()
    {
        // Setting the health bar's colour to proportion of the way between green and red based on the enemy's health.
        healthBar.material.color = Color.Lerp(Color.green, Color.red, 1 - health * 0.01f);

        // Setting the scale of the health bar to be proportional to the enemy's health.
        healthBar.transform.localScale = new Vector3(healthScale.x * health * 0.1f, 1, 1);
    }


}
