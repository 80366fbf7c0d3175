/*
 * Holds the state the stage components share: the chosen glass and flavour, the end-of-drink flag
 * and the ad timer, in one lazily created instance reached through Instance. ResetGame sets both
 * choices back to 1 and tweens the camera back to x 6.4, where MainMenu's NextScreen also sends
 * it. It also returns the panels to their starting places and re-adds the buttons that pouring
 * removed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GameManager
{
	private static GameManager instance;

	public int i_GlassSelect;
	public int i_FlavourSelect;
	public bool b_endbtn;
	/// <summary>
	/// Seconds left until SoundController marks an ad ready; it is refilled to 60.
	/// </summary>
	public float TimerObject = 60f;

	public static GameManager Instance {
		get {
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}
    public bool isAdReady;
    int Counter = 0;

	private GameManager ()
	{
	}

	public void ResetGame ()
	{
		i_GlassSelect = 1;
		i_FlavourSelect = 1;
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 6.4f, "time", 0.3f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("ButtonsFruit"), iTween.Hash ("y", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic));
		iTween.MoveTo (GameObject.Find ("ButtonsStraw"), iTween.Hash ("y", -10f, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (GameObject.Find ("TextDecorate"), iTween.Hash ("y", 10f, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (GameObject.Find ("TapToDrink"), iTween.Hash ("x", 9f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic, "islocal", true));

		GameObject.Find ("PS2").renderer.sortingOrder = 10;
		GameObject.Find ("Icon1").AddComponent<tk2dButton> ();
		GameObject.Find ("Icon2").AddComponent<tk2dButton> ();
		GameObject.Find ("Icon3").AddComponent<tk2dButton> ();
		GameObject.Find ("Icon4").AddComponent<tk2dButton> ();
		GameObject.Find ("Bottle").AddComponent<tk2dButton> ();
		
		GameObject.Find ("Mechine").AddComponent<tk2dButton> ();
	}
}
