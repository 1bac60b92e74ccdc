/*
 * While the left mouse button is held, turns the object by five times each mouse axis delta and
 * keeps its roll at zero.
 */
using UnityEngine;

public class CameraController : MonoBehaviour 
{
    public Camera ignoreCamera;
    private Vector3 lastPos = Vector3.zero;
	public static bool isMoveCamera = false;

    void Start()
    {
		isMoveCamera = false;//切换场景的时候要设置默认值
        
    }

    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            float fSpeed = 5.0f;
            float rotationHorizontal = fSpeed * Input.GetAxis("Mouse X");
            float rotationVertical = fSpeed * Input.GetAxis("Mouse Y");
            transform.Rotate(-rotationVertical, rotationHorizontal, 0);
            // Pitch followed by yaw in local space can tilt the object sideways, so the z euler
            // angle is forced back to 0; a Mouse X delta of 0.2 gives 1 degree of yaw.
            transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
        }
    }
}
