// Stand-in for the Unity engine, which can't be had here: time, input, the GUI, sound and colliders, with
// only the members that src/ and example/ call. The art is blank placeholders, and the speaker prints what
// it plays.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Application {
		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
	}

	public enum KeyCode { Space, A, D, W, UpArrow, RightArrow, LeftArrow, RightControl, LeftControl, Mouse0 }

	/// <summary>The host sets the keys held in each frame.</summary>
	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);
		public static bool GetKeyDown(string name) => GetKeyDown(Enum.Parse<KeyCode>(name, true));
		public static bool anyKey => held.Count > 0;
		public static bool anyKeyDown => held.Any(key => !heldBefore.Contains(key));
	}

	public enum ScaleMode { StretchToFill }

	public class Texture : Object {
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>Records what OnGUI draws, in screen pixels after the matrix, for the host to show.</summary>
	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin;
		internal static (float x, float y)? click;

		static Rect OnScreen(Rect position) {
			Vector3 min = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 max = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
			Engine.drawn.Add(("texture", image?.name, OnScreen(position)));

		/// <summary>True when the frame's click falls inside it; the first such button takes the click.</summary>
		public static bool Button(Rect position, Texture image) {
			Rect rect = OnScreen(position);
			Engine.drawn.Add(("button", image?.name, rect));
			bool clicked = click != null && rect.Contains(click.Value.x, click.Value.y);
			if (clicked) click = null;
			return clicked;
		}
	}

	public class AudioClip : Object {
	}

	/// <summary>The speaker is a stand-in: Play prints the clip with its volume and pitch.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;

		public void Play() => Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[speaker] plays {0} (volume {1:0.###}, pitch {2:0.###})", clip?.name, volume, pitch));

		public void Stop() {
		}
	}

	public class ParticleSystem : Component {
		public float startLifetime = 5;
	}

	/// <summary>A sphere of the given radius around the object's position.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
	}
}
