// Stand-in for NGUI's UISpriteAnimation: cycles the sprite through the atlas's sprites whose names start with
// the prefix, at framesPerSecond.
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
	[SerializeField] int mFPS = 30;
	[SerializeField] string mPrefix = "";
	[SerializeField] bool mLoop = true;
	UISprite mSprite;
	List<string> mNames = new List<string>();
	float mDelta = 0f;
	int mIndex = 0;
	bool mActive = true;
	public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }
	public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; RebuildSpriteList(); } } }
	public bool loop { get { return mLoop; } set { mLoop = value; } }

	void Start() { RebuildSpriteList(); }

	void RebuildSpriteList() {
		if (mSprite == null) mSprite = GetComponent<UISprite>();
		mNames.Clear();
		if (mSprite == null || mSprite.atlas == null) return;
		// The names keep the atlas's order; NGUI's UISpriteAnimation sorts them by name.
		foreach (UIAtlas.Sprite s in mSprite.atlas.spriteList)
			if (string.IsNullOrEmpty(mPrefix) || s.name.StartsWith(mPrefix)) mNames.Add(s.name);
	}

	void Update() {
		if (!mActive || mNames.Count < 2 || mFPS <= 0) return;
		mDelta += Time.deltaTime;
		float rate = 1f / mFPS;
		if (mDelta < rate) return;
		mDelta -= rate;
		if (++mIndex >= mNames.Count) { mIndex = 0; mActive = mLoop; }
		if (mActive) mSprite.spriteName = mNames[mIndex];
	}
}
