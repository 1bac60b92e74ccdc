/*
 * Covers the target area as UIScaleToFill does, keeping the current aspect ratio, and then adds
 * one unit to each axis.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIScaleToFillBiger : MonoBehaviour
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

        // Scale 4 by 3 with a target of 1600 by 900: x needs the larger factor, so the size
        // becomes 1601 by 1201.
        if (x / transform.localScale.x > y / transform.localScale.y) {
            size.x = x + 1;
            size.y = x / ratio + 1;
        } else {
            size.x = y * ratio + 1;
            size.y = y + 1;
        }
        transform.localScale = size;
    }
}
