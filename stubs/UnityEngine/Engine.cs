// Stand-in for the Unity engine (no registry serves it): its player loop, plainly.
// It loads the scenes the host program builds, runs frames and takes clicks; nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		static Action[] scenes;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static int level = -1;

		// Starts anew with the host's scene builders, by scene number, and loads scene 0.
		public static void Begin (params Action[] sceneBuilders)
		{
			scenes = sceneBuilders;
			objects.Clear();
			destroyed.Clear();
			level = -1;
			GUI.click = null;
			Load(0);
		}

		// The scene's components get Awake once the whole scene is built.
		static void Load (int n)
		{
			objects.RemoveAll(o => !o.kept);
			int first = objects.Count;
			scenes[n]();
			foreach(GameObject o in objects.Skip(first).ToList())
			{
				o.SendMessage("Awake");
			}
		}

		// An object kept outside the scene, for Instantiate to copy.
		public static GameObject Prefab (string name)
		{
			GameObject o = new GameObject(name);
			objects.Remove(o);
			return o;
		}

		internal static IEnumerable<GameObject> Scene ()
		{
			return objects.Where(o => o.active);
		}

		static List<Component> Live ()
		{
			return Scene().SelectMany(o => o.components).ToList();
		}

		public static void Frame ()
		{
			GUI.drawn = new List<string>();
			foreach(Component c in Live().Where(c => !c.started))
			{
				c.started = true;
				c.Send("Start");
			}
			foreach(string message in new[] { "Update", "LateUpdate", "OnGUI" })
			{
				foreach(Component c in Live().Where(c => c.started))
				{
					c.Send(message);
				}
			}
			GUI.shown = GUI.drawn;
			GUI.click = null;
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if(level >= 0)
			{
				int n = level;
				level = -1;
				Load(n);
			}
		}

		// A mouse click at a point of the GUI, for the next frame's buttons.
		public static void Click (float x, float y)
		{
			GUI.click = new Vector3(x, y, 0);
		}

		public static void Click (GameObject target)
		{
			target.SendMessage("OnMouseUp");
		}
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			Engine.level = index;
		}
	}

	public static class Resources
	{
		public static void UnloadUnusedAssets ()
		{
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 0.02f; }
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range (int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 800; }
		}

		public static int height
		{
			get { return 550; }
		}
	}

	public enum ScaleMode
	{
		ScaleToFit
	}

	public class GUISkin : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public void PlayOneShot (AudioClip clip)
		{
		}
	}

	// Draws nothing: keeps what each frame's labels and buttons showed, so the host can print it.
	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix;
		public static List<string> shown = new List<string>();
		internal static List<string> drawn = new List<string>();
		internal static Vector3? click;

		public static void DrawTexture (Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
		}

		public static void Label (Rect position, string text, string style)
		{
			drawn.Add("label " + position + " " + text);
		}

		// True when the pending click lies in the button, which spends the click.
		public static bool Button (Rect position, string text, string style)
		{
			drawn.Add("button " + position + " " + (text == "" ? style : text));
			if(click is Vector3 p && p.x >= position.x && p.x < position.x + position.width && p.y >= position.y && p.y < position.y + position.height)
			{
				click = null;
				return true;
			}
			return false;
		}
	}
}
