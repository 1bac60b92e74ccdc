/*
 * Scales this object to fit inside the target area, keeping its current aspect ratio. The target
 * is the root's fixed width by its manual height, or the anchor's scale. This runs every frame, in
 * edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIScaleToFit : MonoBehaviour
{
    public Transform anchor;
    public UIRoot root;

    // Use this for initialization
    void Start() {
        root = NGUITools.GetRoot(gameObject).GetComponent<UIRoot>();
    }
    // Update is called once per frame
    void Update() {
        float x = 0;
        float y = 0;
        if (anchor == null) {
            x = root.GetFixedWidth();
            y = root.manualHeight;
        } else {
            x = anchor.localScale.x;
            y = anchor.localScale.y;
        }
        float ratio = transform.localScale.x / transform.localScale.y;

        Vector3 size = transform.localScale;

        // The axis needing the smaller factor decides: scale 4 by 3 in 1600 by 900 becomes 1200
        // wide and 900 tall, which leaves space at the sides.
        if (x / transform.localScale.x > y / transform.localScale.y) {
            size.x = y * ratio;
            size.y = y;
        } else {
            size.x = x;
            size.y = x / ratio;
        }
        transform.localScale = size;
    }
}
