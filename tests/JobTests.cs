/*
 * Plays the game through Program.Run as a player would, capturing console output so the tests can
 * check printed sounds, particles, ads and analytics along with object positions, sprite names and
 * GameManager fields. Objects, coroutines and GameManager.Instance live in static state, so the
 * constructor resets the manager's fields and reloads the scene before each test, and parallel
 * runs are switched off. Play clears the capture first, so each call returns only what its own
 * commands printed. ToWater and ToDecoration walk the earlier screens with waits long enough for
 * their pans to end.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests
{
	readonly StringWriter output = new StringWriter ();

	public JobTests ()
	{
		Console.SetOut (output);
		// The fields are set before Program.Start so the scene's Start methods see them; the glass
		// test reads i_GlassSelect as 1 right after this, so starting the scene changes it from 3.
		GameManager.Instance.TimerObject = 60;
		GameManager.Instance.isAdReady = false;
		GameManager.Instance.b_endbtn = false;
		GameManager.Instance.i_GlassSelect = 3;
		Program.Start ();
	}

	string Play (params string[] commands)
	{
		// Output printed while the constructor started the scene stays readable through output
		// until the first Play clears it, which the main menu test relies on.
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands)
			Program.Run (command);
		return output.ToString ();
	}

	static Vector3 At (string name) { return GameObject.Find (name).transform.position; }

	static tk2dSprite Sprite (string name) { return GameObject.Find (name).GetComponent<tk2dSprite> (); }

	/// <summary>
	/// Throws when the sprite still has id -1, since that list index is out of range.
	/// </summary>
	static string SpriteName (string name) { return Sprite (name).Collection.spriteNames [Sprite (name).spriteId]; }

	static bool IsButton (string name) { return GameObject.Find (name).GetComponent<tk2dButton> () != null; }

	static void Once (string line, string printed)
	{
		Assert.Contains (line, printed);
		// Passes for exactly one occurrence, because the first and last index agree only then.
		Assert.Equal (printed.IndexOf (line), printed.LastIndexOf (line));
	}

	/// <summary>
	/// Selects the glass, picks a flavour icon and pours the bottle, with waits that let the screen
	/// pans finish.
	/// </summary>
	void ToWater (int glass, int flavour) { Play ("tap Glass" + glass, "wait 5", "tap Icon" + flavour, "tap Bottle", "wait 6"); }

	void ToDecoration (int glass, int flavour)
	{
		ToWater (glass, flavour);
		Play ("tap Mechine", "wait 6");
	}

	[Fact]
	public void MainMenuPlaysMusicAndPlaySlidesTheMasksThenPans ()
	{
		Assert.Contains ("sound: DrinkMakre", output.ToString ());
		Assert.Contains ("analytics screen: MM of DrinkMaker", output.ToString ());
		Assert.Contains ("sound: Sip", Play ("tap PlayBtn", "wait 2"));
		Assert.Equal (-0.12f, At ("Mask1").x, 3);
		Assert.Equal (-2.796208f, At ("Mask3").y, 3);
		// The first two seconds after Play slide the masks but leave the camera at 0, and 2.5
		// seconds more bring it to 6.4; each later step adds 6.4, reaching 12.8, 19.2 and 25.6 in
		// the tests below.
		Assert.Equal (0, At ("tk2dCamera").x);
		Play ("wait 2.5");
		Assert.Equal (6.4f, At ("tk2dCamera").x, 3);
	}

	[Fact]
	public void GlassSelectionStoresTheGlassShowsAnAdAndPans ()
	{
		Assert.Equal (1, GameManager.Instance.i_GlassSelect);
		// Set so that the stub's ShowAdmobInterstitial prints and clears the flag when the game
		// calls it.
		GameManager.Instance.isAdReady = true;
		Assert.Contains ("sound: SelectSound", Play ("tap Glass1", "wait 1", "tap Glass2"));
		Assert.Equal (2, GameManager.Instance.i_GlassSelect);
		string printed = Play ("wait 2.1");
		Once ("particles: PS1 emit 25", printed);
		Assert.Contains ("sound: KidSound", printed);
		Assert.Contains ("AdMob interstitial shown", Play ("wait 1"));
		Once ("Flacour Selectinon Screen", Play ("wait 1.5"));
		Assert.Equal (12.8f, At ("tk2dCamera").x, 3);
	}

	[Fact]
	public void FlavourIconShowsItsBottleAndLayer ()
	{
		Play ("tap Glass2", "wait 5");
		Assert.Equal (1, GameManager.Instance.i_FlavourSelect);
		Assert.Contains ("sound: SelectSound", Play ("tap Icon3"));
		Assert.Equal ("bottles-3", SpriteName ("Bottle"));
		Assert.Equal ("flavor13", SpriteName ("Layer"));
	}

	[Fact]
	public void PouringSwitchesTheIconsOffAndStartsWater ()
	{
		Play ("tap Glass2", "wait 5", "tap Icon2", "tap Bottle");
		foreach (string name in new[] { "Icon1", "Icon2", "Icon3", "Icon4", "Bottle" })
			Assert.False (IsButton (name));
		Assert.Contains ("Icon4 is not a button now", Play ("tap Icon4"));
		Assert.Equal ("flavor12", SpriteName ("Layer"));
		Assert.Contains ("particles: PS2 emit 25", Play ("wait 3"));
		Assert.Equal (-0.9437938f, At ("FlavourMask").y, 3);
		Assert.Contains ("Wate call", Play ("wait 2.5"));
		Assert.Equal (19.2f, At ("tk2dCamera").x, 3);
	}

	[Theory]
	[InlineData (1, "OrangeParticle")]
	[InlineData (2, "StrawberyParticle")]
	[InlineData (3, "GrapsParticle")]
	[InlineData (4, "LemonParticle")]
	public void EachFlavourPoursItsOwnParticles (int flavour, string particles)
	{
		Play ("tap Glass1", "wait 5", "tap Icon" + flavour);
		Assert.Contains ("particles: " + particles + " play", Play ("tap Bottle"));
	}

	[Fact]
	public void WaterMachineFillsTheGlassThenSwitchesOffAndPans ()
	{
		ToWater (2, 1);
		Assert.True (IsButton ("Mechine"));
		string printed = Play ("tap Mechine", "wait 1", "tap Mechine", "wait 2");
		Assert.Contains ("particles: WaterParticle play", printed);
		Assert.Contains ("sound: WaterSound", printed);
		Assert.Equal (-0.68f, At ("WFMask").y, 3);
		printed = Play ("wait 1.6");
		Assert.False (IsButton ("Mechine"));
		Once ("particles: PS3 emit 25", printed);
		Once ("Chartboost shown", printed);
		Once ("Mask Value is : 3", Play ("wait 2.5"));
		Assert.Equal (25.6f, At ("tk2dCamera").x, 3);
		Assert.True (Advertisement.IsReady ());
	}

	[Theory]
	[InlineData (1, "Glass-1", "flavor2", -1.59f, -1.369246f, "2", -1.369246f, "32", 1.489229f, 3f)]
	[InlineData (2, "Glass-2", "flavor12", -1.79f, -1.22f, "12", -1.54735f, "42", 1.126861f, 2.5f)]
	[InlineData (3, "Glass-3", "flavor22", -2.22f, -1.647909f, "22", -1.89f, "52", 1.045041f, 3.1182f)]
	public void EachGlassPlacesItsLayersAndMasks (int glass, string glassSprite, string layer, float layerY, float flavourMaskY, string waterLayer, float waterMaskY, string drinkLayer, float drinkLayerY, float drinkMaskY)
	{
		Play ("tap Glass" + glass, "wait 5", "tap Icon2");
		Assert.Equal (glassSprite, SpriteName ("Glasses"));
		Assert.Equal (layer, SpriteName ("Layer"));
		Assert.Equal (layerY, At ("Layer").y, 3);
		Assert.Equal (flavourMaskY, At ("FlavourMask").y, 3);
		Play ("tap Bottle", "wait 6");
		Assert.Equal (glassSprite, SpriteName ("WaterGlass"));
		Assert.Equal (waterLayer, SpriteName ("WaterLayer"));
		Assert.Equal (waterMaskY, At ("WFMask").y, 3);
		Play ("tap Mechine", "wait 6");
		Assert.Equal ("large-glass" + glass, SpriteName ("DGlass"));
		Assert.Equal (drinkLayer, SpriteName ("DLayer"));
		Assert.Equal (drinkLayerY, At ("DLayer").y, 3);
		Assert.Equal (drinkMaskY, At ("DOCMask").y, 3);
	}

	[Theory]
	[InlineData (1, "Strawbery", null)]
	[InlineData (2, "Orange", "orange")]
	[InlineData (3, "Chery", null)]
	[InlineData (4, "Wing", null)]
	[InlineData (5, "Orange", "lemon")]
	[InlineData (6, "WaterMelon", null)]
	public void EachFruitButtonShowsItsFruit (int fruit, string name, string sprite)
	{
		ToDecoration (1, 1);
		// Every fruit sprite starts transparent from the scene build; Fruit2 and Fruit5 share the
		// Orange object and differ only in the sprite they set.
		Assert.Equal (0, Sprite (name).color.a);
		Assert.Contains ("sound: SelectSound", Play ("tap Fruit" + fruit));
		Assert.Equal (1, Sprite (name).color.a);
		if (sprite != null)
			Assert.Equal (sprite, SpriteName (name));
	}

	[Fact]
	public void FruitNextBringsTheStrawButtons ()
	{
		ToDecoration (1, 1);
		Assert.Contains ("particles: PS4 play", Play ("tap FruitNext", "wait 1"));
		Assert.Equal (10, At ("ButtonsFruit").y, 3);
		Assert.Equal (0, At ("ButtonsStraw").y, 3);
	}

	[Fact]
	public void StrawsChangeAndStrawNextMakesTheGlassDrinkable ()
	{
		ToDecoration (1, 1);
		Assert.Contains ("sound: SelectSound", Play ("tap FruitNext", "tap Straw3"));
		Assert.Equal ("3", SpriteName ("Straw"));
		string printed = Play ("tap StrawNext", "wait 1");
		Assert.Contains ("sound: ClapSound", printed);
		Assert.Contains ("Chartboost shown", printed);
		Assert.Contains ("analytics screen: FinalScene of DrinkMaker", printed);
		Assert.Equal (10, At ("TextDecorate").y, 3);
		Assert.Equal (0, At ("TapToDrink").x, 3);
		// DGlass becomes a button only after StrawNext, and the drinking tests then hold it.
		Assert.True (IsButton ("DGlass"));
	}

	[Fact]
	public void HoldingTheGlassDrinksUntilLetGoAndBurps ()
	{
		ToDecoration (2, 1);
		Play ("tap FruitNext", "tap StrawNext");
		Assert.Contains ("sound: BurpingSound", Play ("hold DGlass 1"));
		float level = At ("DOCMask").y;
		// Checked as a range rather than one value, since the drink level moves per frame; one
		// second of holding is 60 frames.
		Assert.InRange (level, 2.68f, 2.7f);
		Play ("wait 1");
		// Letting go stops the level where it was.
		Assert.Equal (level, At ("DOCMask").y);
	}

	[Theory]
	[InlineData (1, 1.1f)]
	[InlineData (2, 0.9f)]
	[InlineData (3, 0f)]
	public void AnEmptiedGlassBringsTheEndButtons (int glass, float bottom)
	{
		ToDecoration (glass, 1);
		Play ("tap FruitNext", "tap StrawNext");
		// Eleven seconds of holding empties every glass; each stops at its own bottom, 1.1, 0.9 or
		// 0, within a few thousandths.
		Assert.Contains ("Unity ad shown", Play ("hold DGlass 11", "wait 2"));
		Assert.InRange (At ("DOCMask").y, bottom - 0.006f, bottom);
		Assert.Equal (8, At ("TapToDrink").x, 3);
		Assert.Equal (-2.2f, At ("EndBtn").y, 3);
		// With an ad ready again, a further short hold on the emptied glass still shows none.
		Advertisement.Initialize ("", false);
		Assert.DoesNotContain ("Unity ad shown", Play ("hold DGlass 0.1"));
	}

	[Fact]
	public void EndButtonsGoHomeRateAndReplay ()
	{
		ToDecoration (1, 1);
		Assert.Contains ("open URL: https://play.google.com/store/apps/details?id=com.example.drink.maker", Play ("tap Rate"));
		// Replay returns the camera to 6.4, restores the buttons taken away during play and takes
		// the drink button off again.
		Play ("tap FruitNext", "tap StrawNext", "hold DGlass 6", "tap Replay", "wait 1");
		Assert.Equal (6.4f, At ("tk2dCamera").x, 3);
		Assert.Equal (0, At ("ButtonsFruit").y, 3);
		foreach (string name in new[] { "Icon1", "Icon2", "Icon3", "Icon4", "Bottle", "Mechine" })
			Assert.True (IsButton (name));
		Assert.False (IsButton ("DGlass"));
		// A second round with flavour 2 must draw its own water layer and burp only once.
		ToDecoration (1, 2);
		Assert.Equal ("2", SpriteName ("WaterLayer"));
		string printed = Play ("tap FruitNext", "tap StrawNext", "hold DGlass 1");
		Assert.DoesNotContain ("Unity ad shown", printed);
		Once ("sound: BurpingSound", printed);
		Assert.InRange (At ("DOCMask").y, 2.38f, 2.4f);
		Assert.Contains ("analytics screen: MM of DrinkMaker", Play ("tap Home"));
		Assert.Equal (0, At ("tk2dCamera").x);
	}

	[Fact]
	public void PlayButtonRocksBetweenPlusAndMinusTwentyDegrees ()
	{
		// Starting at 20 degrees, the play button reaches 0 after a quarter second and -20 after
		// half a second, then is back at 20 half a second later.
		Assert.Equal (20, GameObject.Find ("PlayBtn").transform.eulerAngles.z);
		Play ("wait 0.25");
		Assert.Equal (0, GameObject.Find ("PlayBtn").transform.eulerAngles.z, 2);
		Play ("wait 0.25");
		Assert.Equal (-20, GameObject.Find ("PlayBtn").transform.eulerAngles.z);
		Play ("wait 0.5");
		Assert.Equal (20, GameObject.Find ("PlayBtn").transform.eulerAngles.z);
	}

	[Fact]
	public void DragMovesTheStrawWithTheHiddenPointer ()
	{
		Drag drag = GameObject.Find ("Straw").GetComponent<Drag> ();
		string events = "";
		drag.ActionDownEvent += () => events += "down ";
		// Records whether the pointer is hidden during the move; the assert that follows shows it
		// is visible again after release.
		drag.ActionMoveEvent += () => events += Screen.showCursor ? "move " : "hidden move ";
		drag.ActionUpEvent += () => events += "up";
		Play ("drag Straw 400 500");
		Assert.Equal ("down hidden move up", events);
		Assert.True (Screen.showCursor);
		// The stub camera sits at the origin, so screen point (400, 500) maps to ((400 − 320) /
		// 100, (500 − 480) / 100) = (0.8, 0.2).
		Assert.Equal (0.8f, At ("Straw").x, 3);
		Assert.Equal (0.2f, At ("Straw").y, 3);
	}

	[Fact]
	public void AdTimerRequestsAnInterstitialEveryMinuteWhileNoneIsReady ()
	{
		// TimerObject starts at 60, so nothing is requested at 59.9 seconds and a request has come
		// by 60.1; while an ad is ready the timer holds at 60, and once the ad is shown it counts
		// down again.
		Assert.DoesNotContain ("AdMob", Play ("wait 59.9"));
		Assert.Contains ("AdMob interstitial requested", Play ("wait 0.2"));
		Assert.True (GameManager.Instance.isAdReady);
		Play ("wait 1");
		Assert.Equal (60, GameManager.Instance.TimerObject);
		Assert.Contains ("AdMob interstitial shown", Play ("tap Glass1", "wait 3.1"));
		Assert.InRange (GameManager.Instance.TimerObject, 59, 59.99f);
	}
}
