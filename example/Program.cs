// The start: does the Unity player's part, building scene 0 in code and turning typed commands into taps, holds, drags and frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Maps a button object's name to the object that gets its message, the message name and an
	/// optional argument. BuildScene puts a tk2dButton on each key except Mechine, and the tap
	/// command delivers the entry's message directly, since the buttons built here get no target or
	/// actions.
	/// </summary>
	static readonly Dictionary<string, Tuple<string, string, object>> buttons = new Dictionary<string, Tuple<string, string, object>> ();

	static void Button (string name, string target, string message, object arg = null) { buttons [name] = Tuple.Create (target, message, arg); }

	static Program ()
	{
		Button ("PlayBtn", "MainMenu", "Playbtn");
		// One loop fills all the numbered buttons: Glass1–3, Icon1–4, Straw1–4 and Fruit1–6, each
		// passing its number as the message argument.
		for (int i = 1; i <= 6; i++) {
			if (i <= 3)
				Button ("Glass" + i, "Selection", "GlassSelect", i);
			if (i <= 4) {
				Button ("Icon" + i, "Flavour", "FlavourBottleSelect", i);
				Button ("Straw" + i, "Decorate", "StrawChange", i);
			}
			Button ("Fruit" + i, "Decorate", "FruitAddition", i);
		}
		Button ("Bottle", "Flavour", "BottleDopInGlass");
		Button ("Mechine", "WaterDrop", "WaterDroping");
		Button ("FruitNext", "Decorate", "NextItemCall");
		Button ("StrawNext", "Decorate", "NextTOTapDrink");
		foreach (string name in new[] { "Home", "Rate", "Replay" })
			Button (name, "Decorate", name);
	}

	static void BuildScene (int level)
	{
		// Sprite ids are list indexes (GetSpriteIdByName is IndexOf), so this order fixes each id;
		// for i = 2 the prefixes give bottles-2, flavor2, flavor12, flavor22, 2, 12 and so on up
		// to 52.
		tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData ();
		for (int i = 1; i <= 4; i++) {
			if (i <= 3)
				collection.spriteNames.AddRange (new[] { "Glass-" + i, "large-glass" + i });
			foreach (string prefix in new[] { "bottles-", "flavor", "flavor1", "flavor2", "", "1", "2", "3", "4", "5" })
				collection.spriteNames.Add (prefix + i);
		}
		collection.spriteNames.AddRange (new[] { "orange", "lemon" });
		foreach (string name in "DrinkMakre Sip SelectSound KidSound WaterSound ClapSound BurpingSound".Split ())
			new GameObject (name).AddComponent<AudioSource> ();
		foreach (string name in "PS1 PS2 PS3 PS4 OrangeParticle StrawberyParticle GrapsParticle LemonParticle WaterParticle".Split ()) {
			GameObject particles = new GameObject (name);
			particles.AddComponent<ParticleSystem> ();
			particles.AddComponent<Renderer> ();
		}
		string[] sprites = "Glasses Layer Bottle WaterGlass WaterLayer DGlass DLayer Straw Strawbery Orange Chery Wing WaterMelon".Split ();
		for (int i = 0; i < sprites.Length; i++) {
			tk2dSprite sprite = new GameObject (sprites [i]).AddComponent<tk2dSprite> ();
			sprite.Collection = collection;
			// The first eight sprites, Glasses through Straw, start opaque, and the five fruit
			// sprites after them start with alpha 0.
			sprite.color.a = i < 8 ? 1 : 0;
		}
		new GameObject ("tk2dCamera").AddComponent<Camera> ();
		foreach (string name in "Mask1 Mask2 Mask3 FlavourMask WFMask DOCMask TextDecorate ButtonsFruit Flavour WaterDrop Decorate Mechine".Split ())
			new GameObject (name);
		new GameObject ("TapToDrink").transform.position = new Vector3 (9, 0);
		new GameObject ("EndBtn").transform.position = new Vector3 (0, -10);
		new GameObject ("ButtonsStraw").transform.position = new Vector3 (0, -10);
		// A button goes on the object of that name if one exists, such as the Bottle sprite, else
		// on a new empty object; Mechine is left without one here.
		foreach (string name in buttons.Keys)
			if (name != "Mechine")
				(GameObject.Find (name) ?? new GameObject (name)).AddComponent<tk2dButton> ();
		new GameObject ("MainMenu").AddComponent<MainMenu> ();
		new GameObject ("Selection").AddComponent<SelectionScene> ();
		GameObject.Find ("DrinkMakre").AddComponent<SoundController> ();
		GameObject.Find ("PlayBtn").AddComponent<ButtonRotation> ();
		GameObject.Find ("Straw").AddComponent<BoxCollider> ();
		GameObject.Find ("Straw").AddComponent<Drag> ();
	}

	public static void Start ()
	{
		// The builder must be set before LoadLevel, which first destroys every object and then
		// calls it; the following frame runs each behaviour's Start and first Update.
		Application.levelBuilder = BuildScene;
		Application.LoadLevel (0);
		Player.Frame ();
	}

	static void Frames (float seconds)
	{
		// Converts seconds to whole frames at 60 per second, rounding: wait 2.5 runs 150 frames,
		// and anything under half a frame runs none.
		for (int i = (int)Math.Round (seconds / Time.deltaTime); i > 0; i--)
			Player.Frame ();
	}

	static void Mouse (GameObject target, string message)
	{
		// DontRequireReceiver keeps objects without that handler silent instead of printing an
		// error.
		target.SendMessage (message, null, SendMessageOptions.DontRequireReceiver);
		Player.Frame ();
	}

	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }

	static string Text (float number) { return number.ToString ("0.###", CultureInfo.InvariantCulture); }

	public static void Run (string line)
	{
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		if (Array.IndexOf (new[] { "tap", "hold", "drag", "wait", "show" }, words [0]) < 0) {
			Console.WriteLine ("unknown command: " + words [0] + " (try tap, hold, drag, wait or show)");
			return;
		}
		if (words [0] == "wait") {
			Frames (Number (words [1]));
			return;
		}
		GameObject target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		if (target == null) {
			Console.WriteLine ("there is no object named " + (words.Length > 1 ? words [1] : "in that command"));
			return;
		}
		Tuple<string, string, object> button;
		switch (words [0]) {
		case "tap":
			Mouse (target, "OnMouseDown");
			// A tap runs mouse down, then the mapped message with its argument if the object has a
			// tk2dButton, then one frame before mouse up; an object without a button only reports
			// that.
			if (target.GetComponent<tk2dButton> () == null)
				Console.WriteLine (target.name + " is not a button now");
			else if (buttons.TryGetValue (target.name, out button))
				GameObject.Find (button.Item1).SendMessage (button.Item2, button.Item3);
			Player.Frame ();
			Mouse (target, "OnMouseUp");
			break;
		case "hold":
			Mouse (target, "OnMouseDown");
			Frames (Number (words [2]));
			Mouse (target, "OnMouseUp");
			break;
		case "drag":
			Vector3 offset = target.transform.position - Camera.main.transform.position;
			// Inverts the stub camera's ScreenToWorldPoint so mouse down happens at the object's
			// own place: an object at the camera's position gives (320, 480).
			Input.mousePosition = new Vector3 (offset.x * 100 + 320, offset.y * 100 + 480);
			Mouse (target, "OnMouseDown");
			// The drag then goes to the screen point given by the third and fourth words, and
			// mouse up follows at that point.
			Input.mousePosition = new Vector3 (Number (words [2]), Number (words [3]));
			Mouse (target, "OnMouseDrag");
			Mouse (target, "OnMouseUp");
			break;
		case "show":
			Transform t = target.transform;
			tk2dSprite sprite = target.GetComponent<tk2dSprite> ();
			Renderer renderer = target.renderer;
			// Prints none for a sprite whose id is still -1; alpha appears only for sprites, and
			// order only for objects with a Renderer.
			Console.WriteLine (target.name + ": x " + Text (t.position.x) + ", y " + Text (t.position.y) + ", rotation " + Text (t.eulerAngles.z)
				+ ", sprite " + (sprite == null || sprite.spriteId < 0 ? "none" : sprite.Collection.spriteNames [sprite.spriteId])
				+ ", alpha " + (sprite == null ? "none" : Text (sprite.color.a)) + ", order " + (renderer == null ? "none" : renderer.sortingOrder.ToString ())
				+ ", button " + (target.GetComponent<tk2dButton> () == null ? "no" : "yes"));
			break;
		}
	}

	static void Main ()
	{
		Start ();
		string line;
		// Runs each input line as a command until the input ends.
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}
}
