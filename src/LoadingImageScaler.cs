/*
 * Each frame, scales this object to the largest size that keeps the aspect ratio of bounds and
 * fits inside the UIRoot's fixed width and active height.
 */
using UnityEngine;

public class LoadingImageScaler : MonoBehaviour {

	public UIRoot root;
	public Vector2 bounds = Vector2.zero;
	
    // Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		float bw, bh;
		float w = root.GetFixedWidth();
		float h = root.activeHeight;
		float ar = w / h;
		
		// For example, a 1024x768 view (ratio 1.33) with 16:9 bounds gets the full width: 1024 x
		// 576.
		if (ar < bounds.x / bounds.y)
		{
			bw = w;
			bh = w * (bounds.y / bounds.x);
		}
		else
		{
			bw = h * (bounds.x / bounds.y);
			bh = h;
		}
		
		transform.localScale = new Vector3(bw, bh, 1f);

	}
}
