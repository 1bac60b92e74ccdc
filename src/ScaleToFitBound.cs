using UnityEngine;

/// <summary>
/// Runs in edit mode so the scale follows sprite and bounds changes in the editor.
/// </summary>
[ExecuteInEditMode()]
public class ScaleToFitBound : MonoBehaviour {
    public UISprite sprite;
    public Transform anchor;

    public float rate;
    public Vector2 bounds = Vector2.zero;

    // Use this for initialization
    void Start()
    {
        sprite = GetComponent<UISprite>();

        // Apply the scale immediately instead of waiting for the first frame.
        Update();
    }
	
	// Update is called once per frame
	void Update () {
        if(anchor!=null&&sprite!=null)
        {
            rate = sprite.innerUV.width / sprite.innerUV.height;
            // Fit inside the anchor while keeping the sprite's aspect. A sprite with rate 2 in a
            // 100x100 anchor becomes 100x50.
            if (rate > anchor.localScale.x / anchor.localScale.y)
            {
                transform.localScale = new Vector3(anchor.localScale.x, anchor.localScale.x / rate, 1.0f);
            }
            else
            {
                transform.localScale = new Vector3(anchor.localScale.y * rate, anchor.localScale.y, 1.0f);
            }
        }
        else if(anchor==null&&sprite!=null&&bounds!=Vector2.zero)
        {
            rate = sprite.innerUV.width / sprite.innerUV.height;
            if (rate > bounds.x / bounds.y)
            {
                transform.localScale = new Vector3(bounds.x, bounds.x / rate, 1.0f);
            }
            else
            {
                transform.localScale = new Vector3(bounds.y * rate, bounds.y, 1.0f);
            }
        }
        else if(bounds.y!=0)
        {
            // Without a sprite, fill the screen height and scale the width by the same factor.
            // Bounds 200x100 on a 600px screen give 1200x600. Without bounds the scale is left as it is.
            rate = bounds.x / bounds.y;
            float boundsPerPixel = bounds.y / Screen.height;

           float  height = 0, width = 0;

            height = Screen.height;
            width = bounds.x / boundsPerPixel;
            transform.localScale=new Vector3 (width,height,1.0f);
             
        }
	}
}
