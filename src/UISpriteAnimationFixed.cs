using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Very basic sprite animation. Attach to a sprite (that has an atlas) and specify the frames by their names.
/// Animation will happen automatically.
/// </summary>

[RequireComponent(typeof(UISprite))]
public class UISpriteAnimationFixed : MonoBehaviour
{
    /// <summary>
    /// Fields: when showNow is false, the first play waits a random delay below deltaTime;
    /// otherwise it waits dt. After that, every play starts deltaTime after the previous play
    /// ended.
    /// </summary>
    public bool showNow = false;
    public float deltaTime = 0;

    public float dt = 0;
    public int mFPS = 30;
    public string mPrefix = "";
    public bool mLoop = true;

    float lastAnimationTime = 0;
    bool mActive = true;
    List<string> mSpriteNames = new List<string>();
    float mDelta = 0f;
    int mIndex = 0;
    UISprite mSprite;

    /// <summary>
    /// Number of frames in the animation.
    /// </summary>

    public int frames { get { return mSpriteNames.Count; } }

    /// <summary>
    /// Animation framerate.
    /// </summary>

    public int framesPerSecond { get { return mFPS; } set { mFPS = value; } }

    /// <summary>
    /// Orders names by length first, then by string comparison. Unpadded numeric suffixes therefore
    /// sort numerically: "star2" comes before "star10".
    /// </summary>
    private int namePrefixComparer(string a1, string a2)
    {
        if (a1.Length > a2.Length)
            return 1;
        else if (a1.Length < a2.Length)
            return -1;
        else
            return a1.CompareTo(a2);
    }

    /// <summary>
    /// Rebuild the sprite list first.
    /// </summary>

    void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();

        if (mSprite != null && mSprite.atlas != null)
        {
            List<UIAtlas.Sprite> sprites = mSprite.atlas.spriteList;

            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UIAtlas.Sprite sprite = sprites[i];

                if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
                {
                    mSpriteNames.Add(sprite.name);
                }
            }
            // Frames play in the sorted order, not in atlas order.
            mSpriteNames.Sort(new System.Comparison<string>(namePrefixComparer));
        }
    }

    /// <summary>
    /// Is the animation still playing?
    /// </summary>

    public bool isPlaying { get { return mActive; } }

    /// <summary>
    /// Is the animation looping?
    /// </summary>

    public bool loop { get { return mLoop; } set { mLoop = value; } }

    /// <summary>
    /// Sprite name prefix. Default is an empty string.
    /// </summary>

    public string namePrefix
    {
        get
        {
            return mPrefix;
        }
        set
        {
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }

    /// <summary>
    /// Reset the animation to the beginning.
    /// </summary>

    public void Reset()
    {
        mActive = true;
        mIndex = 0;
    }

    // Use this for initialization
    void Start()
    {
        RebuildSpriteList();


        if (showNow == false)
        {
            // Example: deltaTime 2 puts the first play between 2 and 4 seconds after Start,
            // because the check in Update adds deltaTime again.
            lastAnimationTime = Time.time + Random.Range(0,deltaTime);
        }
        else
        {
            lastAnimationTime = Time.time + dt;
        }
        
    }

    /// <summary>
    /// Advances one frame per 1/mFPS seconds once the delay has passed. The sprite is hidden
    /// whenever it is not playing.
    /// </summary>
    void Update()
    {
        if (mActive && mSpriteNames.Count > 1 && Application.isPlaying && mFPS > 0f)
        {
            // A stamp at or below zero starts playback at once. With dt 0 and showNow set at time
            // 0, there is no wait.
            if (Time.time > lastAnimationTime + deltaTime || lastAnimationTime <= 0)
            {
                mDelta += Time.deltaTime;
                float rate = 1f / mFPS;

                // At 30 fps the rate is about 0.033 s. Any leftover time carries into the next
                // frame instead of being dropped.
                if (rate < mDelta)
                {
                    mDelta = (rate > 0f) ? mDelta - rate : 0f;

                    if (mActive && mIndex < mSpriteNames.Count)
                    {
                        // Alpha must be restored here because idle frames set it to 0 below.
                        mSprite.alpha = 1;
                        mSprite.spriteName = mSpriteNames[mIndex];
                    }

                    // mIndex reaches Count one tick after the last frame is shown, so the last
                    // frame is held for one extra interval. The reset stamps the time, which
                    // restarts the delay before the next play. A non-looping animation stops for
                    // good.
                    if (mIndex >= mSpriteNames.Count)
                    {
                        mIndex = 0;
                        mActive = loop;
                        mDelta = 0f;
                        lastAnimationTime = Time.time;
                    }
                    else
                    {
                        ++mIndex;
                    }
                }
                // Returning here skips the hide below, so the sprite stays visible for the whole
                // play.
                return;
            }
        }
        // Runs while waiting, after a non-looping play ends, or when there are fewer than two
        // frames.
        mSprite.alpha = 0;
    }
}
