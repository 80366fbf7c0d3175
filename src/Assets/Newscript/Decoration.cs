/*
 * Drives the final decorate-and-drink stage. Start matches the glass, drink layer and mask to the
 * glass and flavour stored in GameManager. Button handlers add fruit and a straw, then turn the
 * glass into a press-and-hold button, and Update lowers the mask while it is held. Once the mask
 * reaches its glass's floor, Update shows the end button, disables itself and may show an ad.
 * Replay resets GameManager and destroys the components this chain added, including this one, so
 * the stages can be added and started afresh.
 */
using UnityEngine;

public class Decoration : MonoBehaviour
{
	private bool b_isMaskDown;
	/// <summary>
	/// Local y the mask is lowered from while the glass is held; glass 1 sets it to 2.7, and
	/// glasses 2 and 3 start from 3.
	/// </summary>
	private float maskValueDrink = 3f;

	void Start ()
	{
		b_isMaskDown = false;
		GameObject.Find ("DGlass").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("DGlass").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("large-glass" + GameManager.Instance.i_GlassSelect));
		// Each glass size gets its own layer and mask offsets and a layer sprite named by a glass
		// digit followed by the flavour; for example, glass 1 with flavour 2 asks for "32".
		if (GameManager.Instance.i_GlassSelect == 1) {
			maskValueDrink = 2.7f;
			GameObject.Find ("DLayer").transform.localPosition = new Vector3 (-0.008514404f, 1.489229f);
			GameObject.Find ("DOCMask").transform.localPosition = new Vector3 (0.01709175f, 3f);
			GameObject.Find ("DLayer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("DLayer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("3" + GameManager.Instance.i_FlavourSelect));
		} else if (GameManager.Instance.i_GlassSelect == 2) {
			maskValueDrink = 3f;
			GameObject.Find ("DOCMask").transform.localPosition = new Vector3 (0, 2.5f);
			GameObject.Find ("DLayer").transform.localPosition = new Vector3 (-0.02059364f, 1.126861f);
			GameObject.Find ("DLayer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("DLayer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("4" + GameManager.Instance.i_FlavourSelect));
		} else if (GameManager.Instance.i_GlassSelect == 3) {		
			// Glass 3 leaves maskValueDrink at the field's initial 3 as its lowering start.
			GameObject.Find ("DOCMask").transform.localPosition = new Vector3 (0.01709175f, 3.118200f);
			GameObject.Find ("DLayer").transform.localPosition = new Vector3 (-0.008514404f, 1.045041f);
			GameObject.Find ("DLayer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("DLayer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("5" + GameManager.Instance.i_FlavourSelect));
		}
		GameObject.Find ("PS4").renderer.sortingOrder = 10;
		Debug.Log ("Mask Value is : " + maskValueDrink);
		if (UnityEngine.Advertisements.Advertisement.isSupported) {
			UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		}
	}

	void Update ()
	{
		// Each frame the glass is held lowers the mask by 0.005 until the glass's floor: glass 1
		// goes from 2.7 to 1.1 in about 320 frames, glass 2 from 3 to 0.9 in about 420, and glass
		// 3 from 3 to 0 in about 600.
		if (b_isMaskDown) {
			Debug.Log ("Mask Down True");
			if (GameManager.Instance.i_GlassSelect == 1) {
				if (maskValueDrink > 1.100000f) {
					Debug.Log ("Changing Value of Glass One");
					maskValueDrink -= 0.005f;
					GameObject.Find ("DOCMask").transform.localPosition = new Vector2 (GameObject.Find ("DOCMask").transform.localPosition.x, maskValueDrink);
				} else {
					// Reaching the floor raises the shared end flag, which the check below handles
					// in the same frame.
					GameManager.Instance.b_endbtn = true;
				}
			} else if (GameManager.Instance.i_GlassSelect == 2) {
				if (maskValueDrink > 0.900000f) {
					maskValueDrink -= 0.005f;
					GameObject.Find ("DOCMask").transform.localPosition = new Vector2 (GameObject.Find ("DOCMask").transform.localPosition.x, maskValueDrink);
				} else {
					GameManager.Instance.b_endbtn = true;
				}
			} else if (GameManager.Instance.i_GlassSelect == 3) {
				if (maskValueDrink > 0.000000f) {
					maskValueDrink -= 0.005f;
					GameObject.Find ("DOCMask").transform.localPosition = new Vector2 (GameObject.Find ("DOCMask").transform.localPosition.x, maskValueDrink);
				} else {
					GameManager.Instance.b_endbtn = true;
				}
			}
		}
		// Runs once: clearing the flag and disabling this component stop Update, so the tweens and
		// the ad are not repeated.
		if (GameManager.Instance.b_endbtn) {
			iTween.MoveTo (GameObject.Find ("TapToDrink"), iTween.Hash ("x", 8f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic, "islocal", true));
			iTween.MoveTo (GameObject.Find ("EndBtn"), iTween.Hash ("y", -2.2f, "time", 1f, "delay", 0.5f, "easetype", iTween.EaseType.easeOutBounce));
			GameManager.Instance.b_endbtn = false;
			enabled = false;
			if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			}
		}
	}

	/// <summary>
	/// select picks which fruit sprite is tinted white; 2 and 5 share the Orange object and differ
	/// only by sprite, and values outside 1 to 6 change nothing but still play the sound.
	/// </summary>
	void FruitAddition (int select)
	{
		switch (select) {
		case 1:
			GameObject.Find ("Strawbery").GetComponent<tk2dSprite> ().color = Color.white;
			break;
		case 2:
			GameObject.Find ("Orange").GetComponent<tk2dSprite> ().color = Color.white;
			GameObject.Find ("Orange").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Orange").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("orange"));
			break;
		case 3:
			GameObject.Find ("Chery").GetComponent<tk2dSprite> ().color = Color.white;
			break;
		case 4:
			GameObject.Find ("Wing").GetComponent<tk2dSprite> ().color = Color.white;
			break;
		case 5:
			GameObject.Find ("Orange").GetComponent<tk2dSprite> ().color = Color.white;
			GameObject.Find ("Orange").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Orange").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("lemon"));
			break;
		case 6:
			GameObject.Find ("WaterMelon").GetComponent<tk2dSprite> ().color = Color.white;
			break;
		}	
		GameObject.Find ("SelectSound").audio.Play ();
	}

	void NextItemCall ()
	{
		iTween.MoveTo (GameObject.Find ("ButtonsFruit"), iTween.Hash ("y", 10f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic));
		iTween.MoveTo (GameObject.Find ("ButtonsStraw"), iTween.Hash ("y", 0f, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
		GameObject.Find ("PS4").particleSystem.Play ();
	}

	void StrawChange (int select)
	{
		GameObject.Find ("Straw").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("Straw").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName (select.ToString ()));
		GameObject.Find ("SelectSound").audio.Play ();
	}

	/// <summary>
	/// Makes the glass drinkable: a tk2dButton is added to DGlass with down and up actions naming
	/// GlassDrinkBtnDown and GlassDrinkBtnUp and the Decorate object as target, which carries this
	/// component, so holding the glass toggles b_isMaskDown.
	/// </summary>
	void NextTOTapDrink ()
	{
		iTween.MoveTo (GameObject.Find ("ButtonsStraw"), iTween.Hash ("y", 10f, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (GameObject.Find ("TextDecorate"), iTween.Hash ("y", 10f, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
		iTween.MoveTo (GameObject.Find ("TapToDrink"), iTween.Hash ("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.easeInElastic, "islocal", true));
		GameObject.Find ("PS4").particleSystem.Play ();
		GameObject.Find ("DGlass").AddComponent<tk2dButton> ();
		GameObject.Find ("DGlass").GetComponent<tk2dButton> ().ActionDown = "GlassDrinkBtnDown";
		GameObject.Find ("DGlass").GetComponent<tk2dButton> ().ActionUp = "GlassDrinkBtnUp";
		GameObject.Find ("DGlass").GetComponent<tk2dButton> ().targetScale = 1;
		GameObject.Find ("DGlass").GetComponent<tk2dButton> ().targetObject = GameObject.Find ("Decorate");
		GameObject.Find ("ClapSound").audio.Play ();
		AdsHandler.Instance.ShowChartboost ();
		AdsHandler.Instance.LogScreenGoogleAnalytic("FinalScene of DrinkMaker");
	}

	void GlassDrinkBtnDown ()
	{
		Debug.Log ("BUTTON DOWN");
		b_isMaskDown = true;
	}

	void GlassDrinkBtnUp ()
	{
		Debug.Log ("BUTTON UP");
		b_isMaskDown = false;
		GameObject.Find ("BurpingSound").audio.Play ();
	}

	void Home ()
	{
		Application.LoadLevel (0);
	}

	void Rate ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.drink.maker");
	}

	/// <summary>
	/// Destroying these components lets the next pass's AddComponent calls in SelectionScene,
	/// FlavourSelect, Water and NextTOTapDrink create fresh ones whose Start runs again with the
	/// new choices.
	/// </summary>
	void Replay ()
	{
		GameManager.Instance.ResetGame ();
		Destroy (GameObject.Find ("Flavour").GetComponent<FlavourSelect> ());
		Destroy (GameObject.Find ("WaterDrop").GetComponent<Water> ());
		Destroy (GameObject.Find ("DGlass").GetComponent<tk2dButton> ());
		Destroy (this);
	}
}
