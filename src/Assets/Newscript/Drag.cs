/*
 * Lets the pointer drag the object in world space and raises ActionDownEvent on press,
 * ActionMoveEvent after each move and ActionUpEvent on release, hiding the cursor during the drag.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]

public class Drag : MonoBehaviour
{
	
	private Vector3 screenPoint;
	private Vector3 offset;
	
	void OnMouseDown ()
	{
		
		// Stores the gap between the object and the pointer's world point, so the object keeps the
		// same grab point instead of jumping to the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, 
		                                                                                       Input.mousePosition.y,
		                                                                                       screenPoint.z));
		Screen.showCursor = false;
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
	}

	void OnMouseDrag ()
	{
		Vector3 curScreenPoint = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		transform.position = curPosition;
		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
	}

	void OnMouseUp ()
	{
		Screen.showCursor = true;
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
	}
    
	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;
}
