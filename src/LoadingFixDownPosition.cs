using UnityEngine;

/// <summary>
/// Runs in the editor too. It pins this object to the bottom edge of anchor: an anchor scale y of
/// 640 gives local y -320.
/// </summary>
[ExecuteInEditMode]
public class LoadingFixDownPosition : MonoBehaviour {

    public Transform anchor;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
        if (anchor != null)
        {
            transform.localPosition = new Vector3(0, -anchor.localScale.y / 2, 0);
        }
    }
}
