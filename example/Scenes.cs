// Plays Unity's part: the scene list in build order, and the objects that each scene holds, built
// in code with their tags, children and inspector values. Missing art stays blank.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Build order gives index 0 to "story select", 1 to 31 to "1" through "31", 32 to "Main
		// Level" and 33 to 43 to "luffy level 1" through "luffy level 11".
		Engine.scenes.Add("story select");
		for (int i = 1; i <= 31; i++) Engine.scenes.Add(i.ToString());
		Engine.scenes.Add("Main Level");
		for (int i = 1; i <= 11; i++) Engine.scenes.Add("luffy level " + i);
		// Only these three scenes have builders; loading any other one destroys the unkept objects
		// and leaves the scene empty.
		Engine.builders["story select"] = StorySelect;
		Engine.builders["Main Level"] = MainLevel;
		Engine.builders["luffy level 1"] = Level1;
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent and scaled by
	/// its lossyScale.
	/// </summary>
	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static void Box(GameObject g, float width, float height, bool trigger = false)
	{
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
	}

	static void StorySelect()
	{
		var progress = Make("progress");
		// Thirteen children of progress, "level 1 finished" through "level 13 finished", each
		// given a Canvas below.
		GameObject[] panels = Enumerable.Range(1, 13).Select(n => Make("level " + n + " finished", 0, 0, progress)).ToArray();
		foreach (GameObject panel in panels) panel.AddComponent<Canvas>();
		var levelno = progress.AddComponent<Levelno>();
		// levelfinish writes x[levelnumber]; with 14 entries, indexes 0 through 13 are valid.
		levelno.x = new int[14];
		levelno.y = new int[13];
		levelno.canvaslevels = panels;
		var save = progress.AddComponent<saveandloaddata>();
		save.canvaslevels = panels;
		save.levelsnumbers = new int[13];
		Make("datasaver").AddComponent<Datasaver>();
		Make("story buttons").AddComponent<characterselect>();
	}

	static void MainLevel()
	{
		// Engine.Load destroys unkept root objects before a builder runs, so this finds a Levelno
		// only if the story select progress object was kept with DontDestroyOnLoad; otherwise
		// FindObjectOfType gives null and this line throws.
		Make("level buttons").AddComponent<characterselect>().canvaslevels = Object.FindObjectOfType<Levelno>().canvaslevels;
	}

	static void Level1()
	{
		var ground = Make("ground");
		// Centred at x 0, the ground spans x -24.025 to 24.025 and y -0.5 to 0.5.
		Box(ground, 48.05f, 1);

		// The "Player" tag is what CameraFollow looks up in Awake.
		var player = Make("Player", 0, 1);
		player.tag = "Player";
		player.AddComponent<PlayerControl>();
		player.AddComponent<PlayerHealth>();
		player.AddComponent<LayBombs>().bomb = Engine.Prefab("bomb");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<Animator>();
		Box(player, 1, 2);
		// groundCheck lies at world y 1 - 0.8 = 0.2, inside the ground box, so PlayerControl finds
		// the player grounded from the first physics step.
		Make("groundCheck", 0, -0.8f, player);
		var gun = Make("Gun", 0.8f, 0, player);
		gun.tag = "Gun";
		gun.AddComponent<Gun>().rocket = Engine.Prefab("rocket").AddComponent<Rigidbody2D>();
		gun.AddComponent<AudioSource>();
		// The hand is a trigger box from x 0.5 to 1.5 relative to the player, and it mirrors to
		// the left side when Flip negates the player's x scale.
		var hand = Make("hand", 1, 0, player);
		Box(hand, 1, 1, true);

		Make("left").AddComponent<LeftANdroid>();
		Make("right").AddComponent<mobiletouchleftright>();
		Make("jump").AddComponent<JumpPlayer>();
		Make("shoot").AddComponent<shooting>().hithandscript = hand.AddComponent<hithand>();
		Make("bomb").AddComponent<bomb>();

		var score = Make("Score");
		score.AddComponent<Text>();
		score.AddComponent<Score>();
		Alien(Make("enemy", 15, 1));

		// The big enemy is a prefab, so it stays out of the frame loop until a copy is made; the
		// trigger at x 100 and spawnground both hold it.
		var trigger = Make("big enemy trigger", 100, 2);
		Box(trigger, 1, 10, true);
		var bigenemy = Alien(Engine.Prefab("big enemy"));
		trigger.AddComponent<bigenemytrigger>().bigenemy = bigenemy;
		var camera = Make("Main Camera");
		camera.AddComponent<CameraFollow>();
		var pickups = Make("pickup spawner", 0, 15);
		pickups.AddComponent<PickupSpawner>().pickup = Engine.Prefab("pickup");

		var level = Make("level end", 30, 2);
		Box(level, 1, 10, true);
		var spawn = level.AddComponent<spawnground>();
		spawn.numberofreapeting = 2;
		spawn.target = new[] { ground.transform };
		spawn.boxtriggerbigenemy = trigger;
		spawn.camera1 = camera;
		spawn.bigenemy = bigenemy;
		spawn.bus = Prop("bus", 3);
		spawn.car = Prop("car", 1);
		spawn.swan = Prop("swan", 6);
		spawn.pickup = pickups;

		// The player's box (x -0.5 to 0.5) meets this trigger (x 2.5 to 3.5) once the player
		// passes x 2, about 20 frames of walking at 0.1 per frame.
		var music = Make("music", 3, 1);
		Box(music, 1, 10, true);
		music.AddComponent<AudioSource>();
		music.AddComponent<soundcontroller>().backgroundmusic = new[] { new AudioClip { name = "level music" } };

		// levelnumber 1 makes levelfinish.Ace set Levelno.x[1].
		var ace = Make("Ace", 90, 1);
		Box(ace, 1, 2);
		ace.AddComponent<levelfinish>().levelnumber = 1;
		ace.AddComponent<Ace>();
	}

	static GameObject Prop(string name, float y)
	{
		var spawner = Make(name, 0, y);
		// The prefab gets the Rigidbody2D that BackgroundPropSpawner copies; rightSpawnPosX keeps
		// its default 0, so props appear at x 0 at the spawner's height.
		spawner.AddComponent<BackgroundPropSpawner>().backgroundProp = Engine.Prefab(name).AddComponent<Rigidbody2D>();
		return spawner;
	}

	/// <summary>
	/// Used for both the scene enemy and the big enemy prefab; frontCheck sits at local x -0.6.
	/// </summary>
	static GameObject Alien(GameObject alien)
	{
		Make("body", 0, 0, alien).AddComponent<SpriteRenderer>();
		Make("frontCheck", -0.6f, 0, alien);
		var bar = Make("EnemyHealthBar", 0, 1, alien);
		bar.AddComponent<SpriteRenderer>();
		var follow = bar.AddComponent<FollowEnemy>();
		// Enemy points at the alien's own transform; when a prefab alien is instantiated, Remap
		// redirects it to the copy's transform.
		follow.Enemy = alien.transform;
		follow.offset = new Vector3(0, 1, 0);
		alien.AddComponent<Rigidbody2D>();
		alien.AddComponent<AudioSource>();
		alien.AddComponent<Animator>();
		Box(alien, 1, 1);
		var enemy = alien.AddComponent<Enemy>();
		enemy.deadEnemy = new Sprite { name = "dead alien" };
		enemy.damagedEnemy = new Sprite { name = "damaged alien" };
		enemy.deathClips = new[] { new AudioClip { name = "death" } };
		enemy.hundredPointsUI = Engine.Prefab("100 points");
		return alien;
	}
}
