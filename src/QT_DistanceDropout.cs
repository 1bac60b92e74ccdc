using UnityEngine;
/// <summary>
/// Hides the renderer at or beyond DistanceFromCamera; the object stays active, only drawing is
/// switched.
/// </summary>
public class QT_DistanceDropout : MonoBehaviour
{
	//set this distance to how far you would like the attached object to drop out.
	public float DistanceFromCamera = 25f;
	public Camera CustomCamera;
	//Don't really have to change anything here.
	//Attach to your object and set the distance that you want in the Inspector.
	void FixedUpdate()
	{
		// A set CustomCamera takes precedence over Camera.main.
		if(CustomCamera != null)
		{
			//With a custom camera.
			if(Vector3.Distance(CustomCamera.transform.position, transform.position) >= DistanceFromCamera)
			{
				gameObject.renderer.enabled = false;
			}else{
				gameObject.renderer.enabled = true;
			}
		}else{
			//With the main camera
			if(Vector3.Distance(Camera.main.transform.position, transform.position) >= DistanceFromCamera)
			{
				gameObject.renderer.enabled = false;
			}else{
				gameObject.renderer.enabled = true;
			}
		}
	}

}
