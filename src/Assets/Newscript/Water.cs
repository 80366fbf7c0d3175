/*
 * Runs the water stage once FlavourSelect adds it. Start makes the machine tappable and fits the
 * glass, water layer and mask to the stored glass and flavour, and WaterDroping fills the glass.
 * DecorateCall then removes the machine button, emits particles, shows an ad and, 5.5 seconds
 * after the last tap, pans the camera to x 25.6 and adds Decoration.
 */
using UnityEngine;
using System.Collections;

public class Water : MonoBehaviour
{
	
	
	void Start ()
	{
		GameObject.Find ("Mechine").AddComponent<tk2dButton> ();
		GameObject.Find ("WaterGlass").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("WaterGlass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Glass-" + GameManager.Instance.i_GlassSelect));
		// The layer sprite name is the flavour with a glass prefix: none for glass 1, "1" for
		// glass 2 and "2" for glass 3, so flavour 3 gives "3", "13" or "23".
		if (GameManager.Instance.i_GlassSelect == 1) {
			GameObject.Find ("WaterLayer").transform.localPosition = new Vector3 (-0.0233016f, 0.8580132f);
			GameObject.Find ("WFMask").transform.localPosition = new Vector3 (0.1289845f, -1.369246f);			
			GameObject.Find ("WaterLayer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("WaterLayer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (GameManager.Instance.i_FlavourSelect.ToString ()));
		} else if (GameManager.Instance.i_GlassSelect == 2) {
			GameObject.Find ("WaterLayer").transform.localPosition = new Vector3 (0.02665377f, 0.6415401f);
			GameObject.Find ("WFMask").transform.localPosition = new Vector3 (0.1289845f, -1.54735f);
			GameObject.Find ("WaterLayer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("WaterLayer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("1" + GameManager.Instance.i_FlavourSelect));
		} else if (GameManager.Instance.i_GlassSelect == 3) {
			GameObject.Find ("WaterLayer").transform.localPosition = new Vector3 (0.01f, 0.5f);
			GameObject.Find ("WFMask").transform.localPosition = new Vector3 (0.13f, -1.89f);
			GameObject.Find ("WaterLayer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("WaterLayer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("2" + GameManager.Instance.i_FlavourSelect));
		}
		GameObject.Find("WaterParticle").renderer.sortingOrder = 5;
		GameObject.Find("PS3").renderer.sortingOrder = 5;
		AdsHandler.Instance.LogScreenGoogleAnalytic("waterscene of DrinkMaker");
		Debug.Log ("Wate call");
	}

	void Update ()
	{
	    
	}
	
	void WaterDroping ()
	{
		// Each glass raises the mask to its own fill height over 2 seconds.
		if (GameManager.Instance.i_GlassSelect == 1) {
            iTween.MoveTo(GameObject.Find("WFMask"), iTween.Hash("y", -0.47f, "time", 2f, "easetype", iTween.EaseType.linear));
		} else if (GameManager.Instance.i_GlassSelect == 2) {
            iTween.MoveTo(GameObject.Find("WFMask"), iTween.Hash("y", -0.68f, "time", 2f, "easetype", iTween.EaseType.linear));
		} else if (GameManager.Instance.i_GlassSelect == 3) {
            iTween.MoveTo(GameObject.Find("WFMask"), iTween.Hash("y", -0.72f, "time", 2f, "easetype", iTween.EaseType.linear));
		}
		GameObject.Find ("WaterParticle").particleSystem.Play ();
		GameObject.Find ("SelectSound").audio.Play ();
		GameObject.Find ("WaterSound").audio.Play ();
		
		// Restarting means a tap within the first 3 seconds postpones the stage change; the
		// machine's button is destroyed at the 3-second mark.
		StopCoroutine ("DecorateCall");
		StartCoroutine ("DecorateCall");
	}

	IEnumerator DecorateCall ()
	{
		yield return new WaitForSeconds (3);
		Destroy (GameObject.Find ("Mechine").GetComponent<tk2dButton> ());
		GameObject.Find ("PS3").particleSystem.Emit (25);
		GameObject.Find ("KidSound").audio.Play ();
		yield return new WaitForSeconds (0.500000f);
		AdsHandler.Instance.ShowChartboost();
		yield return new WaitForSeconds (2);
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 25.6f, "time", 0.3f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("Decorate").AddComponent<Decoration> ();
	}


}
