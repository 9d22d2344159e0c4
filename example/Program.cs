// The start: this program does the engine's part. It builds the scene in code, as the engine would
// load it, then reads typed commands, one a line, and runs the frames that each one takes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// Resident object names; each gets a conversation clip whose length in seconds is the
	/// clipLengths entry at the same index, so Mandy's clip lasts 42 seconds.
	/// </summary>
	private static readonly string[] residents = { "PaulAndJulia", "Mandy", "Lee", "Gary", "Charlotte" };
	private static readonly float[] clipLengths = { 95, 42, 58, 71, 36 };
	/// <summary>
	/// The area names that CollisionScript knows: one trigger each.
	/// </summary>
	private static readonly string[] areas = { "Starley Cross Junior School", "Colombo Close", "Starley Metal Products",
		"Poole Drive", "Haycock Road/Church Street/Hiley Street", "The Fox and Hounds Public House",
		"Church Street/School Road", "St Mungo’s Church", "Hall Street", "Shopping Centre", "Market Square",
		"Civic Offices", "Former Working Mens’ Club", "Starley Cross Community Health Centre", "Haycock Road/Turner Row",
		"Brookes Close", "Starley Green", "Frykman Terrace/Kray Street", "The Spit and Sawdust Public House",
		"Manor Estate", "Grove Road Social/Private Housing" };
	/// <summary>
	/// The root object that holds the camera, flashlight and personal speaker; "enter" hands its
	/// collider to the area triggers.
	/// </summary>
	private static GameObject player;
	/// <summary>
	/// The crate's body, whose velocity every world line reports.
	/// </summary>
	private static Rigidbody crate;

	public static void Main()
	{
		// The first frame's output is printed before any command is read; the loop ends when input
		// runs out.
		Console.WriteLine(BuildScene());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Command(line));
		}
	}

	/// <summary>
	/// Builds the scene, with the fields that the scene sets in the inspector, and runs its first
	/// frame; returns what that frame shows.
	/// </summary>
	public static string BuildScene()
	{
		// Emptying the scene, coroutines and clock first lets BuildScene run again, as each test
		// does; the scripts' static fields are not reset here.
		Frame.Clear();
		player = new GameObject("First Person Controller");
		AudioSource personalSpeaker = player.AddComponent<AudioSource>();
		player.AddComponent<Collider>();
		// Camera.main returns the first Camera in the scene, which is this one, and Child puts it
		// at the player's position, so "look" aims from there.
		Child("Main Camera", player).AddComponent<Camera>();
		// Parenting through Child lets Frames find the light by the path /First Person
		// Controller/Flashlight.
		Child("Flashlight", player).AddComponent<Light>();

		GuiScript gui = new GameObject("GUI").AddComponent<GuiScript>();
		gui.mapTexture = new Texture2D(1024, 1024) { name = "Map" };
		gui.welcomeTexture = new Texture2D(1024, 512) { name = "Welcome" };
		gui.crosshairTexture = new Texture2D(32, 32) { name = "Crosshair" };
		gui.customSkin = new GUISkin();
		gui.personalSpeaker = personalSpeaker;
		new GameObject("Day And Night").AddComponent<NightDay>();
		GameObject ground = new GameObject("Ground");
		ground.transform.position = new Vector3(0, -10, 0);
		// The ambience is the only source started here, and Ground is created before the
		// residents, so the ambience comes first in the playing list.
		Speaker(ground, "ambience", 3600).Play();

		for (int i = 0; i < residents.Length; i++)
		{
			// Residents stand 3 units out at bearings 72° apart, starting at 36°. Mandy, at index
			// 1, is at 108°, which Place puts at about (2.85, 0, -0.93). The crate at 72° and the
			// bench at 144° sit between them, so each object's bearing is at least 36° from any
			// other's.
			GameObject resident = Place(residents[i], 36 + 72 * i, 3);
			// The resident's clip is loaded but not started.
			Speaker(resident, residents[i] + "'s conversation", clipLengths[i]);
			resident.AddComponent<ClickScript>().target = gui;
			// Frames lists a resident as a marker while this plane's Renderer is enabled, along
			// with the plane's z rotation.
			GameObject hoverPlane = Child("Hover Plane", resident);
			hoverPlane.AddComponent<Renderer>();
			resident.AddComponent<CursorScript>().hoverPlane = hoverPlane;
		}
		GameObject crateObject = Place("Crate", 72, 2);
		crate = crateObject.AddComponent<Rigidbody>();
		crateObject.AddComponent<ClickScript>().target = gui;
		Place("Bench", 144, 2).AddComponent<ClickScript>().target = gui;
		// Each area trigger stays at the origin; it is reached only by the "enter" command sending
		// OnTriggerEnter.
		foreach (string area in areas)
		{
			GameObject trigger = new GameObject(area);
			trigger.AddComponent<Collider>();
			trigger.AddComponent<CollisionScript>().target = gui;
		}
		// This first frame runs Awake and Start for every script added above.
		return Frames(1);
	}

	/// <summary>
	/// Runs one typed command and returns the screen and the world line after it, or one line that
	/// says what it did not know. A key or a button press takes two frames, as the scripts act on
	/// it in OnGUI, after that frame's Update.
	/// </summary>
	public static string Command(string line)
	{
		// Only the first space splits, so "press Play 2" gives the command "press" and the
		// argument "Play 2"; the command word must match exactly.
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "look":
				// Every object has a Transform, so any object name can be looked at, not only
				// objects with colliders; the first match in scene order wins.
				Transform seen = Named<Transform>(argument);
				if (seen == null)
				{
					return "There is no object named \"" + argument + "\".";
				}
				// Only the camera's forward changes, turning from the camera's position toward the
				// object's position.
				Camera.main.transform.forward = (seen.position - Camera.main.transform.position).normalized;
				return Frames(1);
			case "click":
				// Input.GetMouseButtonDown reads this flag, and the flag is cleared at the end of
				// the frame, so a click lasts exactly one frame.
				Frame.click = true;
				return Frames(1);
			case "key":
				int key;
				if (!int.TryParse(argument, out key) || key < 0 || key > 9)
				{
					return "There is no key \"" + argument + "\": keys are 0 to 9.";
				}
				// Digits map onto consecutive key codes, so "key 3" gives Alpha3.
				Frame.key = KeyCode.Alpha0 + key;
				return Frames(2);
			case "press":
				// A trailing integer picks which button with that label to press, counting from 1:
				// "press Pause 2" is label "Pause", number 2. For "press Close", or a label whose
				// last word is not a number, the whole argument is the label and the number is 1.
				int space = argument.LastIndexOf(' ');
				int number;
				if (space < 0 || !int.TryParse(argument.Substring(space + 1), out number))
				{
					space = argument.Length;
					number = 1;
				}
				string label = argument.Substring(0, space);
				// The check uses the screen of the last frame, so only a button already drawn can
				// be pressed.
				if (Frame.screen.Count(shown => shown == "[button] " + label) < number)
				{
					return "There is no button \"" + label + "\" number " + number + " on the screen.";
				}
				Frame.pressLabel = label;
				Frame.pressNumber = number;
				return Frames(2);
			case "enter":
				CollisionScript trigger = Named<CollisionScript>(argument);
				if (trigger == null)
				{
					return "There is no area named \"" + argument + "\".";
				}
				// The message goes straight to the trigger's script with the player's collider,
				// without any physics.
				Frame.Send(trigger, "OnTriggerEnter", player.GetComponent<Collider>());
				return Frames(1);
			case "wait":
				float seconds;
				// Invariant culture makes "0.1" parse the same in every locale; negative waits are
				// refused.
				if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds) || seconds < 0)
				{
					return "Wait how many seconds? \"" + argument + "\" is not a number.";
				}
				// Seconds become frames of Frame.seconds, never fewer than one: "wait 12" runs 120
				// frames and "wait 0.01" runs one.
				return Frames(Math.Max(1, (int) Math.Round(seconds / Frame.seconds)));
			default:
				return "Unknown command \"" + line + "\": look NAME, click, key N, press LABEL [N], enter AREA, wait SECONDS.";
		}
	}

	/// <summary>
	/// Steps the given number of frames, then reports the screen drawn by the last frame's repaint
	/// pass, plus one world line read from the scene as it is then.
	/// </summary>
	private static string Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Frame.Step();
		}
		// Each playing source is shown as object name, clip name and play time, in scene order,
		// such as "Mandy: Mandy's conversation 0.1s".
		IEnumerable<string> playing = Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>()
			.Where(source => source.isPlaying)
			.Select(source => source.name + ": " + source.clip.name + " " + source.time.ToString("0.0", CultureInfo.InvariantCulture) + "s");
		// Rotation is reported modulo 360 and rounded to whole degrees.
		IEnumerable<string> markers = Object.FindObjectsOfType(typeof(CursorScript)).Cast<CursorScript>()
			.Where(cursor => cursor.hoverPlane.GetComponent<Renderer>().enabled)
			.Select(cursor => cursor.name + " " + (cursor.hoverPlane.transform.eulerAngles.z % 360).ToString("0", CultureInfo.InvariantCulture) + "°");
		return string.Join("\n", Frame.screen) + string.Format(CultureInfo.InvariantCulture,
			"\nworld: cursor {0} | playing: {1} | flashlight {2} | markers: {3} | run x{4} | crate velocity {5}",
			Cursor.visible ? "shown" : "hidden", List(playing), GameObject.Find("/First Person Controller/Flashlight").GetComponent<Light>().intensity,
			List(markers), CharacterMotorMovement.RunMultiplier, crate.velocity);
	}

	private static string List(IEnumerable<string> items)
	{
		// An empty list reads "none" rather than an empty string.
		return items.Any() ? string.Join(", ", items) : "none";
	}

	private static T Named<T>(string name) where T : Component
	{
		// FindObjectsOfType already returns an array of element type T, and a component's name is
		// its object's name. So this finds the first object of that name that carries a T, or null
		// if there is none.
		return (T) Object.FindObjectsOfType(typeof(T)).FirstOrDefault(found => found.name == name);
	}

	/// <summary>
	/// Creates an object under parent at the parent's position; the position is copied only once,
	/// since Transform here does not carry children along.
	/// </summary>
	private static GameObject Child(string name, GameObject parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position;
		return child;
	}

	/// <summary>
	/// An object with a collider, the given distance from the player in the given direction.
	/// </summary>
	private static GameObject Place(string name, double degrees, float distance)
	{
		GameObject placed = new GameObject(name);
		double radians = degrees * Math.PI / 180;
		// Bearings turn from +z toward +x around the player at the origin: 0° is (0, 0, d) and 90°
		// is (d, 0, 0).
		placed.transform.position = new Vector3((float) Math.Sin(radians), 0, (float) Math.Cos(radians)) * distance;
		placed.AddComponent<Collider>();
		return placed;
	}

	private static AudioSource Speaker(GameObject owner, string clipName, float clipLength)
	{
		// Adds a source holding a new clip of that name and length, not yet playing; the caller
		// starts it if needed.
		AudioSource source = owner.AddComponent<AudioSource>();
		source.clip = new AudioClip(clipName, clipLength);
		return source;
	}
}
