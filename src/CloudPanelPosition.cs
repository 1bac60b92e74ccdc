using UnityEngine;

public class CloudPanelPosition : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

	}
	
	// Update is called once per frame
	void Update () {
        //把云彩图片的位置设置正常
        transform.position = transform.parent.position / 2;
	}
}
