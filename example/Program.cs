// The game's start. Unity cannot run here, so this plays Unity's part with the stand-in in
// stubs/UnityEngine for one short session: it builds the scenes (Scenes.cs), runs frames and
// presses the touch buttons as Unity's event triggers do. Every value it prints is the scripts'.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The first argument, if given, names the save folder; otherwise the working directory is used.
Application.persistentDataPath = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
// CreateDirectory does nothing when the folder already exists, so a rerun with the same path still
// works.
Directory.CreateDirectory(Application.persistentDataPath);
// Must come before LoadLevel(0), which indexes Engine.scenes: index 0 is then "story select",
// built by Scenes.StorySelect.
Scenes.Register();

Application.LoadLevel(0);
// A frame is needed before any press, since Engine.Frame is what sends Start to the newly woken
// scripts.
Engine.Frame();
Report("started");
Object.FindObjectOfType<characterselect>().OnPointerluffy();
Engine.Frame();
Report("pressed luffy");
Object.FindObjectOfType<characterselect>().OnPointerLevel1();
Engine.Frame();
Report("pressed level 1");
// Each frame is 0.02 s, so holding right for 60 frames is 1.2 s of game time.
Press(Object.FindObjectOfType<mobiletouchleftright>(), 60);
Report("held right");
Press(Object.FindObjectOfType<JumpPlayer>(), 10);
Report("jumped");
// 40 frames give 0.8 s for the player to come back down before the next press.
Engine.Frames(40);
Report("landed");
Press(Object.FindObjectOfType<shooting>(), 1);
Report("shot");
Press(Object.FindObjectOfType<bomb>(), 1);
Report("laid a bomb");

// Hold the technique while the enemy walks into the hand, until it dies.
shooting shoot = Object.FindObjectOfType<shooting>();
// The first Enemy found is the one Scenes places at x 15; the big enemy is a prefab, so
// FindObjectsOfType skips it.
Enemy enemy = Object.FindObjectOfType<Enemy>();
shoot.OnPointerDown();
// The cap of 1000 frames (20 s) ends the loop even if the enemy never dies.
for (int i = 0; i < 1000 && !enemy.dead; i++) Engine.Frame();
shoot.OnPointerUp();
Report("fought the enemy");

mobiletouchleftright right = Object.FindObjectOfType<mobiletouchleftright>();
right.OnPointerDown();
// Walks right for up to 3000 frames (60 s), stopping as soon as any Canvas is enabled.
for (int i = 0; i < 3000 && Panel() == "none"; i++) Engine.Frame();
right.OnPointerUp();
Report("walked to Ace");
for (int i = 0; i < 500 && SceneManager.GetActiveScene().name != "Main Level"; i++) Engine.Frame();
Report("waited on the panel");

// A pressed key stays down only until the end of the next Frame, so GetKeyDown sees Escape for
// exactly one frame.
Engine.Press(KeyCode.Escape);
Engine.Frame();
Report("pressed Escape");
// File.ReadAllText throws FileNotFoundException if nothing has written score.dat by this point.
Console.WriteLine("score.dat: " + File.ReadAllText(Path.Combine(Application.persistentDataPath, "score.dat")));

// dynamic binds OnPointerDown and OnPointerUp by name at run time, so any button script with both
// can be passed; a count of 1 is the shortest press.
void Press(dynamic button, int frames)
{
	button.OnPointerDown();
	Engine.Frames(frames);
	button.OnPointerUp();
}

string Panel()
{
	// Takes the first enabled Canvas in scene order, for example "level 1 finished" from the story
	// select panels; a null result turns into "none" through Object's bool conversion.
	Canvas shown = Object.FindObjectsOfType<Canvas>().FirstOrDefault(c => c.enabled);
	return shown ? shown.gameObject.name : "none";
}

void Report(string step)
{
	string line = step + ": scene \"" + SceneManager.GetActiveScene().name + "\"";
	// Only the luffy level 1 builder adds a PlayerControl, so menu scenes print just the scene and
	// panel.
	PlayerControl player = Object.FindObjectOfType<PlayerControl>();
	if (player)
	{
		// Instantiate names copies with "(Clone)", so Count("rocket") counts live rocket copies;
		// counting Transforms counts each object once.
		int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.gameObject.name == name + "(Clone)");
		Enemy alien = Object.FindObjectOfType<Enemy>();
		AudioSource music = Object.FindObjectOfType<soundcontroller>().GetComponent<AudioSource>();
		line += string.Format("; player x {0:0.00} y {1:0.00} facing {2}; rockets {3}, bombs {4}; enemy HP {5}{6}; {7}; music {8}",
			player.transform.position.x, player.transform.position.y, player.facingRight ? "right" : "left", Count("rocket"), Count("bomb"),
			alien.HP, alien.dead ? " (dead)" : "", GameObject.Find("Score").GetComponent<Text>().text,
			music.isPlaying ? music.clip.name : "off");
	}
	Console.WriteLine(line + "; panel " + Panel() + (Engine.quit ? "; quit" : ""));
}
