/*
 * Scales this object every frame, in edit mode too, to match a reference rectangle, with the axes
 * crossed: width drives local Y and height drives local X. The rectangle comes from the first
 * source that is set, in the order panel, widget, camera; with none of them set, nothing happens.
 * A camera rectangle is rescaled to the root's active height when the root adjusts pixel size.
 * Start finds the camera and the root, then runs one pass straight away.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a sprite will make it stretch to fill the whole screen.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/UIStretchReverse")]
public class UIStretchReverse : MonoBehaviour
{
	public enum Style
	{
		None,
		Horizontal,
		Vertical,
		Both,
		BasedOnHeight,
	}

	public Camera uiCamera;
    public UIWidget widgetContainer;
    public UIPanel panelContainer;

	public Style style = Style.None;
    public Vector2 relativeSize = Vector2.one;

    Animation mAnim;
    Rect mRect;
    UIRoot mRoot;
    Transform mTrans;

    /// <summary>
    /// Cache the animation and other values.
    /// </summary>

	void Awake()
	{
        mAnim = animation;
        mRect = new Rect();
        mTrans = transform;
    }

    /// <summary>
    /// Cache the UIRoot.
    /// </summary>

    void Start()
    {
        if (uiCamera == null) uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        mRoot = NGUITools.FindInParents<UIRoot>(gameObject);
        Update();
    }

    /// <summary>
    /// Keep the object stretching to fill the screen.
    /// </summary>

    void Update()
	{
        // While an Animation on this object is playing, it owns the scale, so stretching waits
        // until it stops.
        if (mAnim != null && mAnim.isPlaying) return;

		if (style != Style.None)
		{
			float adjustment = 1f;

            if (panelContainer != null)
            {
                if (panelContainer.clipping == UIDrawCall.Clipping.None)
                {
                    // An unclipped panel uses the whole screen centered on the origin, e.g.
                    // 1024x768 gives x from -512 to 512 and y from -384 to 384.
                    mRect.xMin = -Screen.width * 0.5f;
                    mRect.yMin = -Screen.height * 0.5f;
                    mRect.xMax = -mRect.xMin;
                    mRect.yMax = -mRect.yMin;
                }
                else
                {
                    Vector4 clipRange = panelContainer.clipRange;
                    // clipRange holds the center in x,y and the size in z,w, so the corner is the
                    // center minus half the size.
                    mRect.x = clipRange.x - clipRange.z * 0.5f;
                    mRect.y = clipRange.y - clipRange.w * 0.5f;
                    mRect.width = clipRange.z;
                    mRect.height = clipRange.w;
                }
            }
            else if (widgetContainer != null)
            {
                Transform myTrans = widgetContainer.cachedTransform;
                Vector3 ls = myTrans.localScale;
                Vector3 lp = myTrans.localPosition;
                Vector3 size = widgetContainer.relativeSize;
                Vector3 offset = widgetContainer.pivotOffset;
                // The pivot offset is shifted down one unit and scaled by the widget's size and
                // scale, which moves the widget's local position to the corner of its rectangle.
                offset.y -= 1f;
                offset.x *= widgetContainer.relativeSize.x * ls.x;
                offset.y *= widgetContainer.relativeSize.y * ls.y;

                mRect.x = lp.x + offset.x;
                mRect.y = lp.y + offset.y;
                mRect.width = size.x * ls.x;
                mRect.height = size.y * ls.y;
            }
            else if (uiCamera != null)
            {
                mRect = uiCamera.pixelRect;
                if (mRoot != null) adjustment = mRoot.pixelSizeAdjustment;
            }
            else return;

            float rectWidth = mRect.width;
            float rectHeight = mRect.height;

			if (adjustment != 1f && rectHeight > 1f)
			{
				// This is reached only from the camera branch with a root, so mRoot is set. For
				// example, height 768 with activeHeight 640 gives a scale of 0.833, which turns
				// 1024x768 into about 853x640.
				float scale = mRoot.activeHeight / rectHeight;
                rectWidth *= scale;
                rectHeight *= scale;
			}
            Vector3 localScale = mTrans.localScale;
            if (style == Style.BasedOnHeight)
            {
                localScale.y = relativeSize.x * rectHeight;
                localScale.x = relativeSize.y * rectHeight;
            }
            else
            {
                if (style == Style.Both || style == Style.Horizontal) localScale.y = relativeSize.x * rectWidth;
                if (style == Style.Both || style == Style.Vertical) localScale.x = relativeSize.y * rectHeight;
            }
            if (mTrans.localScale != localScale) mTrans.localScale = localScale;

		}
	}
}
