// Stand-in for 2D Toolkit (tk2d): the text mesh, button and sprites that the game's scripts set.
using System;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dButton : MonoBehaviour
{
}

/// <summary>
/// The sprite names of a collection; a sprite's id is its index.
/// </summary>
public class tk2dSpriteCollectionData
{
	public string[] spriteNames;

	public int GetSpriteIdByName (string name)
	{
		return Array.IndexOf (spriteNames, name);
	}
}

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
	public tk2dSpriteCollectionData Collection;
	public int spriteId;

	public void SetSprite (int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}

public class tk2dClippedSprite : tk2dSprite
{
	public Rect ClipRect = new Rect (0, 0, 1, 1);
}
