// Stand-in for the game engine, the host program that loads the scripts in src/; the engine is not
// here. It holds only the members that the scripts call, plus Frame, the frame step that the host
// runs. It has no physics, renderer or audio beyond what those members need.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		/// <summary>
		/// Every component in the scene of the given type, in an array of that type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = GameObject.scene.SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			System.Array result = System.Array.CreateInstance(type, found.Length);
			System.Array.Copy(found, result, found.Length);
			return (Object[]) result;
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return (Transform) components[0]; }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		/// <summary>
		/// Finds an object by name, or by a path of names such as "/Parent/Child", where a leading
		/// slash asks for a root object.
		/// </summary>
		public static GameObject Find(string name)
		{
			GameObject found = null;
			foreach (string part in name.TrimStart('/').Split('/'))
			{
				Transform parent = found == null ? null : found.transform;
				found = scene.Find(o => o.name == part && (o.transform.parent == parent || parent == null && !name.StartsWith("/")));
				if (found == null)
				{
					return null;
				}
			}
			return found;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = Vector3.forward;
		public Transform parent;
		/// <summary>
		/// The degrees turned about each axis so far; the stand-in keeps no other rotation.
		/// </summary>
		public Vector3 eulerAngles;

		public void Rotate(Vector3 axis, float angle)
		{
			eulerAngles = eulerAngles + axis * angle;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Frame.StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Coroutine
	{
		private readonly IEnumerator routine;
		private Coroutine waitingFor;
		private long resumeAt;
		internal bool done;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}

		internal bool ready
		{
			get { return !done && (waitingFor != null ? waitingFor.done : Frame.now >= resumeAt); }
		}

		/// <summary>
		/// Runs the routine to its next yield: a WaitForSeconds resumes it once that time is over, a
		/// Coroutine once that one ends, anything else on the next frame.
		/// </summary>
		internal void Step()
		{
			done = !routine.MoveNext();
			waitingFor = done ? null : routine.Current as Coroutine;
			WaitForSeconds wait = done ? null : routine.Current as WaitForSeconds;
			resumeAt = Frame.now + (wait == null ? 1 : (long) Math.Round(wait.seconds * 1000));
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Camera : Component
	{
		public static Camera main
		{
			get { return (Camera) FindObjectsOfType(typeof(Camera)).FirstOrDefault(); }
		}
	}

	/// <summary>
	/// A sphere of radius 0.5 around its object.
	/// </summary>
	public class Collider : Component
	{
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			Vector3 fromCentre = ray.origin - transform.position;
			float along = Vector3.Dot(fromCentre, ray.direction);
			float square = along * along - Vector3.Dot(fromCentre, fromCentre) + 0.25f;
			if (square < 0)
			{
				return false;
			}
			float near = -along - (float) Math.Sqrt(square);
			float distance = near >= 0 ? near : -along + (float) Math.Sqrt(square);
			if (distance < 0 || distance > maxDistance)
			{
				return false;
			}
			hitInfo.transform = transform;
			return true;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class Light : Component
	{
		public float intensity = 1;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// The force acts on a mass of 1 for one frame.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.deltaTime;
		}
	}

	public class AudioClip : Object
	{
		public readonly float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float time;
		private bool playing;
		private bool paused;

		public bool isPlaying
		{
			get { return playing; }
		}

		/// <summary>
		/// Resumes a paused source; otherwise starts the clip from its beginning.
		/// </summary>
		public void Play()
		{
			if (!paused)
			{
				time = 0;
			}
			playing = true;
			paused = false;
		}

		public void Pause()
		{
			paused = paused || playing;
			playing = false;
		}

		public void UnPause()
		{
			playing = playing || paused;
			paused = false;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			time = 0;
		}

		internal void Advance(float seconds)
		{
			if (playing)
			{
				time += seconds;
				if (time >= clip.length)
				{
					Stop();
				}
			}
		}
	}

	/// <summary>
	/// A blank placeholder picture of the given size.
	/// </summary>
	public class Texture2D : Object
	{
		public readonly int width;
		public readonly int height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle box = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public sealed class GUILayoutOption
	{
	}

	public struct Vector2
	{
		public float x;
		public float y;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward
		{
			get { return new Vector3(0, 0, 1); }
		}

		public float magnitude
		{
			get { return (float) Math.Sqrt(Dot(this, this)); }
		}

		public Vector3 normalized
		{
			get { return this * (1 / magnitude); }
		}

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float factor)
		{
			return new Vector3(a.x * factor, a.y * factor, a.z * factor);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;

		public static Color green
		{
			get { return new Color { g = 1 }; }
		}

		public static Color blue
		{
			get { return new Color { b = 1 }; }
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// Halves go to the even number.
		/// </summary>
		public static float Round(float f)
		{
			return (float) Math.Round(f);
		}

		public static float Floor(float f)
		{
			return (float) Math.Floor(f);
		}
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 point;
				do
				{
					point = new Vector3(Next(), Next(), Next());
				}
				while (point.magnitude > 1);
				return point;
			}
		}

		private static float Next()
		{
			return (float) (random.NextDouble() * 2 - 1);
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return Frame.seconds; }
		}
	}

	public static class Input
	{
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && Frame.click;
		}
	}

	public enum EventType
	{
		MouseUp,
		KeyUp,
		Repaint
	}

	public enum KeyCode
	{
		None = 0,
		Alpha0 = 48,
		Alpha1,
		Alpha2,
		Alpha3,
		Alpha4,
		Alpha5,
		Alpha6,
		Alpha7,
		Alpha8,
		Alpha9
	}

	public class Event
	{
		public static Event current;
		public EventType type;
		public KeyCode keyCode;
	}

	public static class Screen
	{
		public static int width
		{
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	/// <summary>
	/// Each call that draws adds a line of what it shows to Frame.screen.
	/// </summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Frame.Draw("texture", image.name);
		}

		public static void Label(Rect position, Texture2D image)
		{
			if (image != null)
			{
				Frame.Draw("texture", image.name);
			}
		}

		public static void Box(Rect position, string text)
		{
			Frame.Draw("box", text);
		}

		public static void BeginGroup(Rect position)
		{
			Frame.Draw("group", position.x + "," + position.y);
		}

		public static void EndGroup()
		{
		}

		public static bool Button(Rect position, string text)
		{
			return Frame.Button(text);
		}
	}

	public static class GUILayout
	{
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text)
		{
			Frame.Draw("window", text);
			func(id);
			return screenRect;
		}

		public static void BeginHorizontal()
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void BeginVertical()
		{
		}

		public static void EndVertical()
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void Space(float pixels)
		{
		}

		public static void Label(string text, params GUILayoutOption[] options)
		{
			Frame.Draw("label", text);
		}

		public static bool Button(string text, params GUILayoutOption[] options)
		{
			return Frame.Button(text);
		}

		/// <summary>
		/// Shows the value it is given and hands it back: the host never drags a slider.
		/// </summary>
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			Frame.Draw("slider", string.Format(CultureInfo.InvariantCulture, "{0:0.0} of {1}..{2}", value, leftValue, rightValue));
			return value;
		}

		public static GUILayoutOption Width(float width)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption MinWidth(float minWidth)
		{
			return new GUILayoutOption();
		}

		public static GUILayoutOption MaxHeight(float maxHeight)
		{
			return new GUILayoutOption();
		}
	}

	/// <summary>
	/// The host's part of the engine: one frame of its loop, the input it delivers in that frame and
	/// the screen that the GUI calls drew.
	/// </summary>
	public static class Frame
	{
		public const float seconds = 0.1f;
		/// <summary>
		/// Input for the next frame only: a key released, the left mouse button pressed, and a GUI
		/// button pressed, by its label and which of the buttons with that label (from 1).
		/// </summary>
		public static KeyCode key;
		public static bool click;
		public static string pressLabel;
		public static int pressNumber;
		public static readonly List<string> screen = new List<string>();
		/// <summary>
		/// Milliseconds since the scene was loaded.
		/// </summary>
		internal static long now;
		private static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly Dictionary<string, int> buttonsDrawn = new Dictionary<string, int>();

		/// <summary>
		/// Unloads the scene, so that a new one can be built.
		/// </summary>
		public static void Clear()
		{
			GameObject.scene.Clear();
			coroutines.Clear();
			now = 0;
		}

		/// <summary>
		/// Awake for scripts new to the scene, then Start, Update, the coroutines whose wait is over,
		/// audio time, then OnGUI: once for a key or button event, once to draw.
		/// </summary>
		public static void Step()
		{
			MonoBehaviour[] scripts = (MonoBehaviour[]) Object.FindObjectsOfType(typeof(MonoBehaviour));
			foreach (MonoBehaviour script in scripts.Where(s => !s.awoken))
			{
				script.awoken = true;
				Send(script, "Awake");
			}
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				IEnumerator routine = Send(script, "Start") as IEnumerator;
				if (routine != null)
				{
					StartCoroutine(routine);
				}
			}
			foreach (MonoBehaviour script in scripts)
			{
				Send(script, "Update");
			}
			Coroutine ready;
			while ((ready = coroutines.Find(c => c.ready)) != null)
			{
				ready.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
			{
				source.Advance(seconds);
			}
			if (key != KeyCode.None || pressLabel != null)
			{
				Event.current = new Event { type = key != KeyCode.None ? EventType.KeyUp : EventType.MouseUp, keyCode = key };
				OnGUI(scripts);
				key = KeyCode.None;
				pressLabel = null;
			}
			Event.current = new Event { type = EventType.Repaint };
			OnGUI(scripts);
			click = false;
			now += (long) Math.Round(seconds * 1000);
		}

		/// <summary>
		/// Calls the script's method of that name, if it has one, as the engine calls its messages.
		/// </summary>
		public static object Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		internal static void Draw(string kind, string text)
		{
			screen.Add("[" + kind + "] " + text);
		}

		internal static bool Button(string label)
		{
			Draw("button", label);
			int drawn;
			buttonsDrawn.TryGetValue(label, out drawn);
			buttonsDrawn[label] = ++drawn;
			return label == pressLabel && drawn == pressNumber;
		}

		private static void OnGUI(MonoBehaviour[] scripts)
		{
			screen.Clear();
			buttonsDrawn.Clear();
			foreach (MonoBehaviour script in scripts)
			{
				Send(script, "OnGUI");
			}
		}
	}
}
