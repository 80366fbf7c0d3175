/*
 * Plays the menu music unless it is already playing. Playbtn snaps three masks to fixed start
 * points and lowers them over 2 seconds. When Mask3's tween completes, iTween sends CallNext to
 * this object, which starts NextScreen to pan the camera to x 6.4 two seconds later.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour
{
	
	void Start ()
	{
		if (!GameObject.Find ("DrinkMakre").audio.isPlaying) {
			GameObject.Find ("DrinkMakre").audio.Play ();
		}
		AdsHandler.Instance.LogScreenGoogleAnalytic("MM of DrinkMaker");
	}
	
	void Update ()
	{
	}

	void Playbtn ()
	{
                 
		// Snapping first means a repeated press replays the same drop from the same points.
		GameObject.Find ("Mask1").transform.position = new Vector3 (-0.120000f, 0.640000f, 0);
		GameObject.Find ("Mask2").transform.position = new Vector3 (-0.670000f, -1.590000f, 0);
		GameObject.Find ("Mask3").transform.position = new Vector3 (1.680000f, -1.140000f, 0);
		MoveDown ();
	}

	void MoveDown ()
	{
		iTween.MoveTo (GameObject.Find ("Mask1"), iTween.Hash ("y", -0.6804711f, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("Mask2"), iTween.Hash ("y", -2.346209f, "time", 2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("Mask3"), iTween.Hash ("y", -2.796208f, "time", 2f, "easetype", iTween.EaseType.linear, 
                                                               "onComplete", "CallNext", "oncompletetarget", gameObject));
		GameObject.Find ("Sip").audio.Play ();
	}

	void CallNext ()
	{
		StartCoroutine ("NextScreen");
	}

	IEnumerator NextScreen ()
	{
		yield return new WaitForSeconds (2f);
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 6.4f, "time", 0.3f, "easetype", iTween.EaseType.linear));
	}
}
