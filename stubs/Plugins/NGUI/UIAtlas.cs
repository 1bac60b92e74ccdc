// Stand-in for NGUI's UIAtlas: the list of its sprites' names.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[System.Serializable]
	public class Sprite { public string name; }

	public List<Sprite> spriteList = new List<Sprite>();
}
