// Stand-in for 2D Toolkit's tk2dButton (a commercial asset): on mouse down and up it sends its actions to its target object.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string ActionDown, ActionUp;
	public float targetScale;

	void OnMouseDown () { Send (ActionDown); }

	void OnMouseUp () { Send (ActionUp); }

	void Send (string action)
	{
		if (targetObject != null && !string.IsNullOrEmpty (action))
			targetObject.SendMessage (action);
	}
}
