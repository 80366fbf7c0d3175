// Stand-in for 2D Toolkit's sprites (a commercial asset): a blank placeholder, where a collection is just its sprite names.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public List<string> spriteNames = new List<string> ();

	public int GetSpriteIdByName (string name) { return spriteNames.IndexOf (name); }
}

public class tk2dSprite : MonoBehaviour
{
	public tk2dSpriteCollectionData Collection;
	public int spriteId = -1;
	public Color color = Color.white;

	public void SetSprite (int newSpriteId)
	{
		if (newSpriteId < 0)
			Console.WriteLine ("error: " + gameObject.name + " has no sprite " + newSpriteId + " in its collection");
		else
			spriteId = newSpriteId;
	}
}
