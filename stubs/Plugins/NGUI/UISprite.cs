// Stand-in for NGUI's UISprite: the name of a sprite of an atlas; no art, so its UVs cover the whole texture.
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName;

	public Rect innerUV { get { return new Rect(0f, 0f, 1f, 1f); } }
}
