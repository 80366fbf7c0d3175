using UnityEngine;

public class ButtonRotation : MonoBehaviour
{
	public float rotationValue = -20;
	public float time = 0.5f;

	void Start ()
	{
		float un = (rotationValue * -1);
		gameObject.transform.Rotate (new Vector3 (0, 0, un));
		iTween.RotateTo (gameObject, iTween.Hash ("z", rotationValue, "time", time, "looptype", iTween.LoopType.pingPong, 
		                                          "easetype", iTween.EaseType.linear));
	}

	void Update ()
	{
	}
}
