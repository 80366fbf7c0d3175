/*
 * Runs the flavour stage once SelectionScene adds it. Start resets the flavour to 1 and fits the
 * glass sprite, layer and mask to the chosen glass. FlavourBottleSelect records the tapped flavour
 * and swaps the bottle and layer sprites, and BottleDopInGlass pours it. Pouring plays the
 * flavour's particles, raises the mask over 2 seconds and removes the icon and bottle buttons so
 * the choice is fixed. WaterDropsCall then waits 5 seconds in all before adding Water and panning
 * the camera to x 19.2.
 */
using UnityEngine;
using System.Collections;

public class FlavourSelect : MonoBehaviour
{
		

	void Start ()
	{
		GameObject.Find("OrangeParticle").renderer.sortingOrder = 5;
		
		// A default, so pouring without picking still has a flavour; later stages read this value.
		GameManager.Instance.i_FlavourSelect = 1;
		GameObject.Find ("Glasses").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Glasses").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("Glass-" + GameManager.Instance.i_GlassSelect));
		if (GameManager.Instance.i_GlassSelect == 1) {
			GameObject.Find ("Layer").transform.localPosition = new Vector3 (-0.360000f, -1.59f);
			GameObject.Find ("FlavourMask").transform.localPosition = new Vector3 (-0.3119707f, -1.369246f);
		} else if (GameManager.Instance.i_GlassSelect == 2) {
			GameObject.Find ("Layer").transform.localPosition = new Vector3 (-0.340000f, -1.79f);
			GameObject.Find ("FlavourMask").transform.localPosition = new Vector3 (-0.370000f, -1.220000f);
		} else if (GameManager.Instance.i_GlassSelect == 3) {
			GameObject.Find ("Layer").transform.localPosition = new Vector3 (-0.360000f, -2.22f);
			GameObject.Find ("FlavourMask").transform.localPosition = new Vector3 (-0.4169655f, -1.647909f);
		}
		GameObject.Find ("PS2").renderer.sortingOrder = 10;
		Debug.Log ("Flacour Selectinon Screen");
	}

	void Update ()
	{
	}
    	
	void FlavourBottleSelect (int select)
	{
		GameManager.Instance.i_FlavourSelect = select;
		GameObject.Find ("Bottle").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Bottle").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("bottles-" + select));
		// Layer sprite names gain a glass prefix: glass 1 uses "flavor" plus select, glass 2
		// "flavor1" plus select and glass 3 "flavor2" plus select, so glass 2 with flavour 3 asks
		// for "flavor13".
		if (GameManager.Instance.i_GlassSelect == 1) {
			GameObject.Find ("Layer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Layer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("flavor" + select));
		} else if (GameManager.Instance.i_GlassSelect == 2) {
			GameObject.Find ("Layer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Layer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("flavor1" + select));
		} else if (GameManager.Instance.i_GlassSelect == 3) {
			GameObject.Find ("Layer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Layer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("flavor2" + select));
		}
		GameObject.Find ("SelectSound").audio.Play ();
	}

	void BottleDopInGlass ()
	{

		// Only flavours 1 to 4 have a particle effect; other values pour with no particles.
		switch (GameManager.Instance.i_FlavourSelect) {
		case 1:
			GameObject.Find("OrangeParticle").particleSystem.Play();
			break;
		case 2:
			GameObject.Find("StrawberyParticle").particleSystem.Play();
			break;
		case 3:
			GameObject.Find("GrapsParticle").particleSystem.Play();
			break;
		case 4:
			GameObject.Find("LemonParticle").particleSystem.Play();
			break;
		}
        if (GameManager.Instance.i_GlassSelect == 1)
        {
            iTween.MoveTo(GameObject.Find("FlavourMask"), iTween.Hash("y", -0.76f, "time", 2f, "easetype", iTween.EaseType.linear));
        }
        else if (GameManager.Instance.i_GlassSelect == 2)
        {
            iTween.MoveTo(GameObject.Find("FlavourMask"), iTween.Hash("y", -0.9437938f, "time", 2f, "easetype", iTween.EaseType.linear));
        }
        else if (GameManager.Instance.i_GlassSelect == 3)
        {
            iTween.MoveTo(GameObject.Find("FlavourMask"), iTween.Hash("y", -1.36f, "time", 2f, "easetype", iTween.EaseType.linear));
        }
		// GameManager.ResetGame re-adds these buttons on replay.
		Destroy (GameObject.Find ("Icon1").GetComponent<tk2dButton> ());
		Destroy (GameObject.Find ("Icon2").GetComponent<tk2dButton> ());
		Destroy (GameObject.Find ("Icon3").GetComponent<tk2dButton> ());
		Destroy (GameObject.Find ("Icon4").GetComponent<tk2dButton> ());
		Destroy (GameObject.Find ("Bottle").GetComponent<tk2dButton> ());
		GameObject.Find ("SelectSound").audio.Play ();
		StartCoroutine ("WaterDropsCall");
	}

	IEnumerator WaterDropsCall ()
	{
		yield return new WaitForSeconds (3);
		GameObject.Find ("PS2").particleSystem.Emit (25);
		GameObject.Find ("KidSound").audio.Play ();
		yield return new WaitForSeconds (2);
		GameObject.Find ("WaterDrop").AddComponent<Water> ();
		// Camera x steps by 6.4 per stage: 12.8 where FlavourSelect is added, 19.2 for Water and
		// 25.6 for Decoration.
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 19.2f, "time", 0.3f, "easetype", iTween.EaseType.linear));
	}
}
