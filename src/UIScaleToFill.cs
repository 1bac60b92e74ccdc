/*
 * Scales this object, keeping its current width-to-height ratio, so that it covers the target
 * area. The target is the root's fixed width by its manual height, or the anchor's scale when an
 * anchor is set. The axis that needs the larger factor sets the size, so the other axis overflows.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIScaleToFill : MonoBehaviour
{
    public Transform anchor;
    public UIRoot root;

    // Use this for initialization
    void Start() {
        root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();
    }
    // Update is called once per frame
    void Update() {
        float targetX = 0;
        float targetY = 0;
        if (anchor == null) {
            targetX = root.GetFixedWidth();
            targetY = root.manualHeight;
        } else {
            targetX = anchor.localScale.x;
            targetY = anchor.localScale.y;
        }
        float ratio = transform.localScale.x / transform.localScale.y;

        Vector3 size = transform.localScale;
        
        // Scale 4 by 3 with a target of 1600 by 900: 400 beats 300, so the size becomes 1600 by
        // 1200.
        if (targetX / transform.localScale.x > targetY / transform.localScale.y) {
            size.x = targetX;
            size.y = targetX / ratio;
        } else {
            size.x = targetY * ratio;
            size.y = targetY;
        }
        transform.localScale = size;
    }
}
