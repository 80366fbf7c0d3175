/*
 * Records the tapped glass in GameManager and, four seconds after the last tap, emits particles,
 * shows an interstitial, pans the camera to x 12.8 and adds FlavourSelect.
 */
using UnityEngine;
using System.Collections;

public class SelectionScene : MonoBehaviour
{
	
	void Start ()
	{
		GameManager.Instance.i_GlassSelect = 1;
		GameObject.Find ("PS1").renderer.sortingOrder = 15;
		AdsHandler.Instance.LogScreenGoogleAnalytic ("Selection of DrinkMaker");
	}
	
	
	void Update ()
	{
	}

	void GlassSelect (int select)
	{
		GameManager.Instance.i_GlassSelect = select;
		// Restarting the countdown means quick repeated taps advance only once, with the last
		// glass chosen.
		StopCoroutine ("NextScreen");
		StartCoroutine ("NextScreen");
		Debug.Log ("Glass-" + GameManager.Instance.i_GlassSelect);
        
		GameObject.Find ("SelectSound").audio.Play ();
	}

	IEnumerator NextScreen ()
	{
		yield return new WaitForSeconds (2f);
		GameObject.Find ("PS1").particleSystem.Emit (25);
		GameObject.Find ("KidSound").audio.Play ();
		yield return new WaitForSeconds (1f);
		AdsHandler.Instance.ShowAdmobInterstitial ();
		yield return new WaitForSeconds (1f);
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 12.8f, "time", 0.3f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("Flavour").AddComponent<FlavourSelect> ();
	}
}
