// Tests of the scripts as the game joins them: the example's scenes, frames run by the stand-in's
// loop, buttons pressed and colliders placed so that they meet.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with the scenes registered, a new temporary save folder,
/// the shared technique count at 3 and the story select scene loaded and run for one frame, so no
/// test sees another test's objects or save file. Tests drive the game through the helpers: Level
/// loads the first luffy level, Put moves a component and runs a frame so its colliders meet
/// whatever is there, and Copies finds spawned objects by clone name. Parallel runs are turned off
/// because the engine, the active scene and the static count are shared.
/// </summary>
public class GameTests
{
	public GameTests()
	{
		Engine.Reset();
		Scenes.Register();
		// Each test gets its own empty directory, so a score.dat written by one test cannot be
		// loaded by the next.
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		// The count is static and tests lower it, so it is set back to 3 here.
		shooting.nooffourthused = 3;
		Application.LoadLevel("story select");
		Engine.Frame();
	}

	static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
	static string Scene { get { return SceneManager.GetActiveScene().name; } }
	static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }
	/// <summary>
	/// Instantiated objects carry the prefab name plus "(Clone)", so this matches only spawned
	/// copies, not the originals in the scene.
	/// </summary>
	static Transform[] Copies(string name) { return Object.FindObjectsOfType<Transform>().Where(t => t.gameObject.name == name + "(Clone)").ToArray(); }

	static void Level()
	{
		Application.LoadLevel("luffy level 1");
		Engine.Frame();
	}

	/// <summary>
	/// Moving the object and then running a frame is how the tests make triggers and colliders
	/// overlap.
	/// </summary>
	static void Put(Component c, float x, float y)
	{
		c.transform.position = new Vector3(x, y, 0);
		Engine.Frame();
	}

	[Fact]
	public void StoryButtonsLoadTheFirstSceneOfTheirPath()
	{
		var select = Find<characterselect>();
		// Each button changes the scene at once, with no frame run between the press and the
		// check.
		select.OnPointerDownramadan();
		Assert.Equal("1", Scene);
		select.OnPointerDownhazalkom();
		Assert.Equal("11", Scene);
		select.OnPointerDownelkaber();
		Assert.Equal("21", Scene);
		select.OnPointerluffy();
		Assert.Equal("Main Level", Scene);
	}

	[Fact]
	public void LevelButtonsHideEveryPanelAndLoadTheirLevel()
	{
		Application.LoadLevel("Main Level");
		var panels = Find<Levelno>().canvaslevels.Select(p => p.GetComponent<Canvas>()).ToList();
		// All panels are switched on first, so the assert proves the button turned each one off.
		panels.ForEach(c => c.enabled = true);
		Find<characterselect>().OnPointerLevel7();
		Assert.All(panels, c => Assert.False(c.enabled));
		Assert.Equal("luffy level 7", Scene);
	}

	[Fact]
	public void DatasaverUnlocksEachSceneOnceAndStaysSingle()
	{
		var loads = new List<string>();
		// Builders of the scenes that may be unlocked are replaced by recorders, so the list holds
		// one entry each time one of them is built.
		foreach (string s in new[] { "10", "20", "30", "31" }) Engine.builders[s] = () => loads.Add(Scene);
		Application.LoadLevel("9");
		Engine.Frame();
		Application.LoadLevel("19");
		Engine.Frames(2);
		// Loading 19 after 9 adds nothing more, so only the load of 10 is recorded.
		Assert.Equal(new[] { "10" }, loads);
		Application.LoadLevel("29");
		Engine.Frames(2);
		// After 29 the next recorded load is 31, not 30, and 31 stays the active scene.
		Assert.Equal(new[] { "10", "31" }, loads);
		Assert.Equal("31", Scene);
		// A second Datasaver added later must leave only one after its first frame.
		new GameObject("second").AddComponent<Datasaver>();
		Engine.Frame();
		Assert.Single(Object.FindObjectsOfType<Datasaver>());
	}

	[Fact]
	public void LevelnoShowsOnePanelAFrameAndEachOnce()
	{
		var levelno = Find<Levelno>();
		Canvas Panel(int i) { return levelno.canvaslevels[i].GetComponent<Canvas>(); }
		Assert.All(levelno.canvaslevels, p => Assert.False(p.GetComponent<Canvas>().enabled));
		// Flags at indexes 2 and 5 show panels 1 and 4; only the lower one appears in the first
		// frame and the other in the next.
		levelno.x[2] = levelno.x[5] = 1;
		Engine.Frame();
		Assert.True(Panel(1).enabled);
		Assert.False(Panel(4).enabled);
		Engine.Frame();
		Assert.True(Panel(4).enabled);
		// A panel closed by hand stays closed, so a flag shows its panel only once.
		Panel(1).enabled = false;
		Engine.Frame();
		Assert.False(Panel(1).enabled);
	}

	[Fact]
	public void EscapeSavesProgressThatTheNextStartLoads()
	{
		Find<Levelno>().x[3] = 1;
		Engine.Frame();
		// Escape both saves and sets the quit flag, and the file holds index 3 under the key
		// level4.
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.True(Engine.quit);
		string file = Path.Combine(Application.persistentDataPath, "score.dat");
		Assert.Contains("\"level4\":1", File.ReadAllText(file));

		string folder = Application.persistentDataPath;
		// Repeating the constructor's setup while keeping the old folder makes the next start read
		// the saved file.
		Engine.Reset();
		Scenes.Register();
		Application.persistentDataPath = folder;
		Application.LoadLevel("story select");
		Engine.Frame();
		Assert.Equal(1, Find<Levelno>().x[3]);

		var save = Find<saveandloaddata>();
		// A file that is not valid JSON leaves the value loaded before in place.
		File.WriteAllText(file, "{ not json");
		save.Load();
		Assert.Equal(1, save.level4);
	}

	[Fact]
	public void SpawngroundRepeatsTheGroundAndMovesTheLevelEnd()
	{
		Level();
		// After 51 frames three ground copies exist, at 48.05, 96.1 and 144.15.
		Engine.Frames(51);
		float[] xs = Copies("ground").Select(t => t.position.x).ToArray();
		Assert.Equal(3, xs.Length);
		for (int i = 0; i < 3; i++) Assert.Equal(48.05 * (i + 1), xs[i], 2);
		// The trigger, camera limit, prop spawners' right edge and pickup range are all expected
		// at their moved positions.
		Assert.Equal(96.1, Find<bigenemytrigger>().transform.position.x, 2);
		Assert.Equal(114.1, Find<CameraFollow>().maxXAndY.x, 2);
		Assert.All(Object.FindObjectsOfType<BackgroundPropSpawner>(), b => Assert.Equal(146.1, b.rightSpawnPosX, 2));
		Assert.Equal(96.1, Find<PickupSpawner>().dropRangeRight, 2);
		var end = Find<spawnground>();
		Assert.Equal(136.1, end.transform.position.x, 2);
		// Reaching the spawnground object loads the second level.
		Put(Player.transform, end.transform.position.x, 1);
		Assert.Equal("luffy level 2", Scene);
	}

	[Fact]
	public void BigEnemyTriggerSpawnsOneBigEnemyWithItsSpeedAndPower()
	{
		Level();
		var trigger = Find<bigenemytrigger>();
		trigger.enemyspeed = 0.5f;
		trigger.enemypower = 7;
		// Entering, leaving and entering the trigger again must still give a single big enemy.
		Put(Player.transform, trigger.transform.position.x, 1);
		Put(Player.transform, 0, 1);
		Put(Player.transform, trigger.transform.position.x, 1);
		var big = Assert.Single(Copies("big enemy")).GetComponent<Enemy>();
		Assert.Equal(7, big.HP);
		Assert.Equal(7, big.health);
		Assert.Equal(0.5f, big.moveSpeed);
		Assert.Equal(10, big.transform.position.y);
		// The prefab keeps HP 2 and speed 2, so speed and power are set on the copy only.
		Assert.Equal(2, trigger.bigenemy.GetComponent<Enemy>().HP);
		Assert.Equal(2f, trigger.bigenemy.GetComponent<Enemy>().moveSpeed);
	}

	[Fact]
	public void EnemyTurnsToThePlayerAndAtObstaclesAndWalksAsItsScaleSays()
	{
		Level();
		var enemy = Find<Enemy>();
		float Scale() { return enemy.transform.localScale.x; }
		Assert.Equal(1, Scale());
		Assert.True(enemy.GetComponent<Rigidbody2D>().velocity.x < 0);
		// With the player to the right, the scale flips to -1 and the enemy walks right.
		Put(Player.transform, 20, 1);
		Engine.Frame();
		Assert.Equal(-1, Scale());
		Assert.True(enemy.GetComponent<Rigidbody2D>().velocity.x > 0);
		// With health 0 the player is no longer followed, so moving it back leaves the scale as it
		// was.
		Player.GetComponent<PlayerHealth>().health = 0;
		Put(Player.transform, 0, 1);
		Assert.Equal(-1, Scale());
		var wall = new GameObject("wall") { tag = "Obstacle" };
		wall.AddComponent<BoxCollider2D>();
		// A wall tagged Obstacle just past frontCheck turns the enemy back round.
		Put(wall.transform, enemy.transform.Find("frontCheck").position.x + 0.1f, enemy.transform.position.y);
		Assert.Equal(1, Scale());
	}

	[Fact]
	public void EnemyShowsDamageAtOneHPAndDiesOnceAtZero()
	{
		Level();
		var enemy = Find<Enemy>();
		var body = enemy.transform.Find("body").GetComponent<SpriteRenderer>();
		// HP 1 swaps in the damaged sprite.
		enemy.HP = 1;
		Engine.Frame();
		Assert.Same(enemy.damagedEnemy, body.sprite);
		enemy.HP = 0;
		// Three frames at HP 0 still give one score popup and a score of 100, so the death runs
		// once.
		Engine.Frames(3);
		Assert.Same(enemy.deadEnemy, body.sprite);
		Assert.True(enemy.dead);
		Assert.Single(Copies("100 points"));
		Assert.Equal("Score: 100", GameObject.Find("Score").GetComponent<Text>().text);
		Assert.True(enemy.GetComponent<BoxCollider2D>().isTrigger);
	}

	[Fact]
	public void HurtLowersHPAndTheHealthBar()
	{
		Level();
		var enemy = Find<Enemy>();
		var bar = enemy.transform.Find("EnemyHealthBar");
		// From 2 HP, Hurt takes one and the bar scale drops to 0.1; Hurtenemy(1) takes the last,
		// leaving zero width and full red.
		enemy.Hurt();
		Assert.Equal(1, enemy.HP);
		Assert.Equal(0.1f, bar.localScale.x, 3);
		enemy.Hurtenemy(1);
		Assert.Equal(0, enemy.HP);
		Assert.Equal(0, bar.localScale.x);
		Assert.Equal(1, bar.GetComponent<SpriteRenderer>().material.color.r);
	}

	[Fact]
	public void HealthBarFollowsTheEnemyAtItsOffset()
	{
		Level();
		var enemy = Find<Enemy>();
		var follow = enemy.GetComponentInChildren<FollowEnemy>();
		// With offset (0, 2, 0) and the enemy at (7, 3), the bar must sit at x 7 and y 3 + 2 = 5.
		follow.offset = new Vector3(0, 2, 0);
		Put(enemy, 7, 3);
		Assert.Equal(enemy.transform.position.x, follow.transform.position.x, 3);
		Assert.Equal(5, follow.transform.position.y, 3);
	}

	[Fact]
	public void TouchButtonsMoveAndTurnThePlayer()
	{
		Level();
		var control = Find<PlayerControl>();
		Transform player = control.transform;
		Find<LeftANdroid>().OnPointerDown();
		// Ten frames with left held move the player past -0.5 and flip its scale to -1.
		Engine.Frames(10);
		Assert.True(player.position.x < -0.5f);
		Assert.False(control.facingRight);
		Assert.Equal(-1, player.localScale.x);
		Find<LeftANdroid>().OnPointerUp();
		Engine.Frame();
		float x = player.position.x;
		// After release the player must not drift.
		Engine.Frames(5);
		Assert.Equal(x, player.position.x);
		Find<mobiletouchleftright>().OnPointerDown();
		Engine.Frames(10);
		Find<mobiletouchleftright>().OnPointerUp();
		Assert.True(player.position.x > x);
		Assert.True(control.facingRight);
		Find<JumpPlayer>().OnPointerDown();
		Engine.Frames(5);
		Find<JumpPlayer>().OnPointerUp();
		// The jump lifts the player above 1.2, and 60 frames later it has landed below 1.5 with no
		// vertical speed.
		Assert.True(player.position.y > 1.2f);
		Engine.Frames(60);
		Assert.True(player.position.y < 1.5f);
		Assert.Equal(0, control.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void ShootingFiresRocketsTheWayThePlayerFaces()
	{
		Level();
		var shoot = Find<shooting>();
		var hand = Find<hithand>();
		// The hand's shoot flag follows the button: set on press, cleared on release.
		shoot.OnPointerDown();
		Assert.True(hand.shoot);
		Engine.Frame();
		shoot.OnPointerUp();
		Assert.False(hand.shoot);
		Find<LeftANdroid>().OnPointerDown();
		Engine.Frame();
		shoot.OnPointerDown();
		Engine.Frames(3);
		shoot.OnPointerUp();
		float[] speeds = Copies("rocket").Select(t => t.GetComponent<Rigidbody2D>().velocity.x).ToArray();
		// One press facing right fires at 20 and one after turning left fires at -20; holding for
		// three frames fires no extra rocket.
		Assert.Equal(new[] { 20f, -20f }, speeds);
	}

	[Fact]
	public void TechniquesSetTheirHandFlagAndFourToSixShareThreeUses()
	{
		Level();
		var shoot = Find<shooting>();
		var hand = Find<hithand>();
		// Technique 1 is turned off so only the technique under test is active; the numbered
		// fields are set by reflection.
		shoot.shootanimation1 = false;
		for (int n = 2; n <= 6; n++)
		{
			typeof(shooting).GetField("shootanimation" + n).SetValue(shoot, true);
			shoot.OnPointerDown();
			Assert.True((bool)typeof(hithand).GetField("shoot" + n).GetValue(hand));
			Assert.True(shoot.gameObject.activeSelf);
			shoot.OnPointerUp();
			Assert.False((bool)typeof(hithand).GetField("shoot" + n).GetValue(hand));
			typeof(shooting).GetField("shootanimation" + n).SetValue(shoot, false);
		}
		Assert.False(shoot.gameObject.activeSelf);
		// After techniques 2 to 6 are used, the shooting object is inactive and the shared count
		// reads 3 again.
		Assert.Equal(3, shooting.nooffourthused);
	}

	[Fact]
	public void ShootingFollowsTheSharedCountEachFrame()
	{
		Level();
		var shoot = Find<shooting>();
		// Each frame copies the static count into nooftechniquesused; at zero the object
		// deactivates and the count returns to 3.
		shooting.nooffourthused = 1;
		Engine.Frame();
		Assert.Equal(1, shoot.nooftechniquesused);
		shooting.nooffourthused = 0;
		Engine.Frame();
		Assert.False(shoot.gameObject.activeSelf);
		Assert.Equal(3, shooting.nooffourthused);
	}

	[Fact]
	public void HandHurtsAnEnemyOnlyWhileATechniqueIsHeld()
	{
		Level();
		var enemy = Find<Enemy>();
		Vector3 hand = Find<hithand>().transform.position;
		// Touching the hand without a technique held does no harm.
		Put(enemy, hand.x, hand.y);
		Assert.Equal(2, enemy.HP);
		// The enemy is moved away first so that the next touch is a new entry.
		Put(enemy, 10, 1);
		Find<shooting>().OnPointerDown();
		Put(enemy, hand.x, hand.y);
		Assert.Equal(1, enemy.HP);
	}

	[Fact]
	public void BombButtonLaysOneBombAPress()
	{
		Level();
		// Holding the button for three frames must lay only one bomb.
		Find<bomb>().OnPointerDown();
		Engine.Frames(3);
		Find<bomb>().OnPointerUp();
		Engine.Frame();
		Assert.Single(Copies("bomb"));
	}

	[Fact]
	public void MusicPlaysOnThePlayersFirstEntryOnly()
	{
		Level();
		var music = Find<soundcontroller>();
		var source = music.GetComponent<AudioSource>();
		Put(Player.transform, music.transform.position.x, 1);
		Assert.True(source.isPlaying);
		Assert.Same(music.backgroundmusic[0], source.clip);
		// Clearing the clip shows whether a second entry plays music again; it must stay null.
		source.clip = null;
		Put(Player.transform, 0, 1);
		Put(Player.transform, music.transform.position.x, 1);
		Assert.Null(source.clip);
	}

	[Fact]
	public void AceFinishesTheLevelOnceAndReturnsToTheLevelSelect()
	{
		Level();
		var levelno = Find<Levelno>();
		Transform ace = GameObject.Find("Ace").transform;
		// Standing just left of Ace sets flag 1 and shows panel 0.
		Put(Player.transform, ace.position.x - 0.5f, 1);
		Engine.Frame();
		Assert.Equal(1, levelno.x[1]);
		Assert.True(levelno.canvaslevels[0].GetComponent<Canvas>().enabled);
		// Entering again after the flag is reset must not set it a second time.
		levelno.x[1] = 0;
		Put(Player.transform, 80, 1);
		Put(Player.transform, ace.position.x - 0.5f, 1);
		Assert.Equal(0, levelno.x[1]);
		// The scene is still the level after 90 frames and is Main Level within 15 more.
		Engine.Frames(90);
		Assert.Equal("luffy level 1", Scene);
		Engine.Frames(15);
		Assert.Equal("Main Level", Scene);
	}

	[Fact]
	public void CameraAndSpawnersUseTheLevelEnd()
	{
		Level();
		Engine.Frames(51);
		Transform camera = Find<CameraFollow>().transform;
		// The camera follows the player's x but is held between 0 and the moved maximum of 114.1.
		Put(Player.transform, 50, 1);
		Assert.Equal(50, camera.position.x, 3);
		Put(Player.transform, 130, 1);
		Assert.Equal(114.1, camera.position.x, 2);
		Put(Player.transform, -10, 1);
		Assert.Equal(0, camera.position.x);
		// After 200 frames a bus moves left at y 3 inside the right spawn edge, and one pickup has
		// dropped inside the moved range at y 15.
		Engine.Frames(200);
		Transform bus = Copies("bus")[0];
		Assert.Equal(3, bus.position.y);
		Assert.InRange(bus.position.x, 140, 146.1);
		Assert.True(bus.GetComponent<Rigidbody2D>().velocity.x < 0);
		Transform pickup = Assert.Single(Copies("pickup"));
		Assert.InRange(pickup.position.x, 0, 96.1);
		Assert.Equal(15, pickup.position.y);
	}
}
