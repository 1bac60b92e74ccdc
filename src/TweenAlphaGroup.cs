/*
 * Tweens the alpha of either the UIPanel on this object or, when there is none, every UIWidget
 * found beneath it at Awake. Begin starts a tween from the current alpha to a target. UITweener
 * then drives OnUpdate, which writes the interpolated value through the alpha property to the
 * panel or the widgets.
 */
using UnityEngine;

/// <summary>
/// Tween the object's alpha.
/// </summary>

[AddComponentMenu("NGUI/Tween/AlphaGroup")]
public class TweenAlphaGroup : UITweener
{
    UIPanel mPanel;
    Transform mTrans;
    UIWidget[] mWidgets;
    public float from = 1f;
    public float to = 1f;

    #region UnityScript functions

    void Awake()
    {
        // A panel on the same object takes priority, and the widget list then stays null, so the
        // alpha property goes through the panel.
        mPanel = GetComponent<UIPanel>();
        if (mPanel == null)
        {
            // Collected only once, so widgets added later are not faded.
            mWidgets = GetComponentsInChildren<UIWidget>();
        }
    }

    /// <summary>
    /// Tween's current value.
    /// </summary>

    public float alpha
    {
        get
        {
            // The first widget stands in for the whole group when reading; the result is 0 if
            // there are neither widgets nor a panel.
            if (mWidgets != null && mWidgets.Length > 0)
            {
                return mWidgets[0].alpha;
            }
            if (mPanel != null)
            {
                return mPanel.alpha;
            }
            return 0f;
        }
        set
        {
            if (mWidgets != null && mWidgets.Length > 0)
            {
                foreach (UIWidget widget in mWidgets)
                {
                    widget.alpha = value;
                }
            }
            else if (mPanel != null)
            {
                mPanel.alpha = value;
            }
        }
    }
    #endregion

    /// <summary>
    /// Tween the value.
    /// </summary>

    static public TweenAlphaGroup Begin(GameObject go, float duration, float alpha)
    {
        TweenAlphaGroup tween = UITweener.Begin<TweenAlphaGroup>(go, duration);
        // The start value is read from the current alpha; fading from 1 to 0 at factor 0.25 gives
        // 0.75 through Mathf.Lerp in OnUpdate.
        tween.from = tween.alpha;
        tween.to = alpha;

        // A zero or negative duration applies the target at once and stops the tween.
        if (duration <= 0f)
        {
            tween.Sample(1f, true);
            tween.enabled = false;
        }
        return tween;
    }

    /// <summary>
    /// Tween function.
    /// </summary>

    protected override void OnUpdate(float factor, bool isFinished) { alpha = Mathf.Lerp(from, to, factor); }
}
