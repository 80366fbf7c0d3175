/*
 * Counts GameManager.TimerObject down each frame while no ad is ready; after 60 seconds it refills
 * the timer, marks an ad ready and initializes the interstitial, after which counting stops
 * because nothing here clears isAdReady.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{
        if (!GameManager.Instance.isAdReady)
        {
		    GameManager.Instance.TimerObject -= Time.deltaTime;
            
            if (GameManager.Instance.TimerObject <= 0)
            {
                GameManager.Instance.TimerObject = 60f;
                if (!GameManager.Instance.isAdReady)
                {
                    GameManager.Instance.isAdReady = true;
                    AdsHandler.Instance.InitializeAdmobInterstitial();
                }
            }
		    
        }
	}

	
}
