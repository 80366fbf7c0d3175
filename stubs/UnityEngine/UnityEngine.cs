// Stand-in for the Unity engine (a host program, not rebuilt): the members the scripts call, and a frame loop that the start drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		/// <summary>
		/// Removes at once, unlike Unity, which defers destruction until the end of the frame; a
		/// destroyed behaviour is then skipped by SendMessage and Player.Frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Component component = obj as Component;
			if (component != null) {
				component.destroyed = true;
				component.gameObject.components.Remove (component);
			}
			GameObject gameObject = obj as GameObject;
			if (gameObject != null) {
				GameObject.all.Remove (gameObject);
				foreach (Component c in gameObject.components.ToArray ())
					Destroy (c);
			}
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string name;

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			AddComponent<Transform> ();
		}

		public static GameObject Find (string name) { return all.Find (g => g.name == name); }

		public T GetComponent<T> () where T : Component { return (T)components.Find (c => c is T); }

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public Transform transform { get { return GetComponent<Transform> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component c in components.ToArray ()) {
				if (!c.destroyed && c.Method (methodName) != null) {
					c.Call (methodName, value);
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.WriteLine ("error: SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		internal bool destroyed;
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		internal MethodInfo Method (string name) { return GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic); }

		internal object Call (string name, object value = null)
		{
			MethodInfo method = Method (name);
			return method == null ? null : method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;

		/// <summary>
		/// Returns the same value as position here, since the stub has no parent hierarchy; in
		/// Unity, localPosition is relative to the parent.
		/// </summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }

		/// <summary>
		/// Angles add up unclamped here, so z can read -20, while Unity reports eulerAngles in the
		/// range 0 to 360.
		/// </summary>
		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		public bool enabled = true;

		public void StartCoroutine (string methodName) { Player.Resume (this, methodName, (IEnumerator)Call (methodName)); }

		public void StopCoroutine (string methodName) { Player.waiting.RemoveAll (w => w.Item1 == this && w.Item2 == methodName); }
	}

	public class Renderer : Component
	{
		public int sortingOrder;
	}

	public class BoxCollider : Component
	{
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Stays true once played in this stub, whereas in Unity it turns false when the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("sound: " + gameObject.name);
		}
	}

	public class ParticleSystem : Component
	{
		public void Play () { Console.WriteLine ("particles: " + gameObject.name + " play"); }
		public void Emit (int count) { Console.WriteLine ("particles: " + gameObject.name + " emit " + count); }
	}

	public class Camera : Component
	{
		public static Camera main;

		/// <summary>
		/// The last camera built becomes main, whereas Unity picks an enabled camera tagged
		/// MainCamera.
		/// </summary>
		public Camera () { main = this; }

		public Vector3 ScreenToWorldPoint (Vector3 position) { return transform.position + new Vector3 ((position.x - 320) / 100, (position.y - 480) / 100, position.z); }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at a sixtieth of a second, unlike Unity, where deltaTime varies from frame to
		/// frame.
		/// </summary>
		public const float deltaTime = 1 / 60f;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application
	{
		public static Action<int> levelBuilder;

		public static void LoadLevel (int index)
		{
			foreach (GameObject g in GameObject.all.ToArray ())
				Object.Destroy (g);
			levelBuilder (index);
		}

		public static void OpenURL (string url) { Console.WriteLine ("open URL: " + url); }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent (Type requiredComponent) { }
	}

	public static class Player
	{
		static int frame;
		internal static List<Tuple<MonoBehaviour, string, IEnumerator, int>> waiting = new List<Tuple<MonoBehaviour, string, IEnumerator, int>> ();

		internal static void Resume (MonoBehaviour owner, string name, IEnumerator routine)
		{
			if (!owner.destroyed && routine.MoveNext ()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add (Tuple.Create (owner, name, routine, frame + (wait == null ? 1 : (int)Math.Round (wait.seconds / Time.deltaTime))));
			}
		}

		public static void Frame ()
		{
			frame++;
			foreach (GameObject g in GameObject.all.ToArray ()) {
				foreach (Component c in g.components.ToArray ()) {
					MonoBehaviour behaviour = c as MonoBehaviour;
					if (behaviour == null || behaviour.destroyed)
						continue;
					if (!behaviour.started) {
						behaviour.started = true;
						behaviour.Call ("Start");
					}
					if (!behaviour.destroyed && behaviour.enabled)
						behaviour.Call ("Update");
				}
			}
			foreach (Tuple<MonoBehaviour, string, IEnumerator, int> w in waiting.ToArray ()) {
				if (w.Item4 <= frame && waiting.Remove (w))
					Resume (w.Item1, w.Item2, w.Item3);
			}
		}
	}
}
