// Stands in for Unity's art, sound and UI parts (written from the scripts' calls, not Unity's
// code): they only keep their state; nothing is drawn or heard.
namespace UnityEngine
{
	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
		public Material material = new Material();
	}

	public class Animator : Behaviour
	{
		/// <summary>Nothing is animated here.</summary>
		public void SetTrigger(string name) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		public void Play() { isPlaying = true; }

		/// <summary>Nothing is heard here.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
