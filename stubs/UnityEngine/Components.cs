// Stand-in for Unity's engine (UnityEngine): camera, text, audio, sprites, animation and resources,
// only what the game and the example host call. Not Unity: nothing is drawn or heard; sounds are
// printed.
using System;
using System.Linq;

namespace UnityEngine
{
	// A plain orthographic view along +z, ten units high, whatever its rotation.
	public class Camera : Behaviour
	{
		static float PixelsPerUnit { get { return Screen.height / 10f; } }

		public static Camera main
		{
			get { return Player.Cameras().FirstOrDefault(c => c.tag == "MainCamera"); }
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
		}

		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward);
		}
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public AudioRolloffMode rolloffMode;
		public float maxDistance = 500;

		public void Play() { Console.WriteLine("[sound] " + (clip != null ? clip.name : "none") + " on " + name); }
		public void Stop() { }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class Animation : Behaviour
	{
		public bool Play(string animation) { return true; }
	}

	public static class Resources
	{
		// No art here: a blank sprite named after the path.
		public static Object Load(string path, Type systemTypeInstance)
		{
			return new Sprite { name = path };
		}
	}
}
