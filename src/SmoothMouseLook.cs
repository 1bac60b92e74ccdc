/*
 * Turns the camera holder from touch drags. On each frame that is not paused and while the story
 * is not over, touches that hit ignoreCamera's layer are dropped and the leftmost remaining finger
 * is tracked by its fingerId. Its movement, scaled by its size, is added to the yaw and pitch. The
 * rotation then either orbits lookAtTarget, with a turn-back mode driven by
 * PlayerPropsManager.continueLerpView, or is applied relative to originalRotation. The crosshair
 * manager is told when movement starts and stops. Start must run first, because it fetches the
 * PlayerPropsManager from the parent and caches the transform.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook : MonoBehaviour
{
    /// <summary>
    /// Holds whether the previous frame moved, so StartMove and EndMove fire only when that
    /// changes.
    /// </summary>
    private bool isMovoing;
    private bool isPcMove;

    public bool useLookAtTarget;
	public Camera ignoreCamera;
    public Transform lookAtTarget;
	
	
	public float rotationY;
	
	/// <summary>
	/// Update overwrites this on every drag frame with 0.1, 0.12 or 0.15, so the inspector value
	/// only matters until the first touch.
	/// </summary>
	public float mobileTouchFixRate = 0.10f;
	public float sensitivity = 4.0f;
	public float sensitivityAmt = 4.0f;
	
	public float userSensitivity = 1f;
	public float maxUserSensitivity = 1f;
	public float minUserSensitivity = 0.3f;
#region
	float debugX;
	float debugY;
#endregion
	/// <summary>
	/// The position is stored separately, so the delta is measured against the last frame this code
	/// saw and not Touch.deltaPosition.
	/// </summary>
	private class FPSTouch 
    {
		public Touch touch;
		public Vector2 position;
	}
	
	private FPSTouch currentFPSTouch;
	
	/// <summary>
	/// Start replaces these with -180 and 180.
	/// </summary>
	public float minimumX = -60f;
	public float maximumX = 60f;
	
	public float smoothSpeed = 0.35f;

	public bool isInTutorials;
	
	private float minimumY = -75F;
	private float maximumY = 75F;
	
	private float rotationX = 0F;
	
	private PlayerPropsManager mPlayerPropsManager;
	Quaternion lastLookAtRatition;
	Quaternion originalRotation;
	
	Transform myTransform;
	Vector3 preTouchPos;
	
	/// <summary>
	/// The % reduces the angle into the range -360..360, then it is folded into -180..180 before
	/// clamping. For example, 350 becomes -10, -200 becomes 160, and 540 becomes 180.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max)
	{
		angle%=360;
		if(angle>=-360F&&angle<=360F){
			if(angle<-180F)
				angle+=360F;
			if(angle>180F)
				angle-=360F;
		}
		return Mathf.Clamp (angle, min, max);
	}

    public void OnUpdateSensitivity()
    {
        float s = GameSetting.GetInstance().playerConfiguration.sensitivity;
        // Squaring the setting makes low settings finer: with the defaults, a setting of 0.5 gives
        // 0.3 + 0.7 × 0.25 = 0.475.
        userSensitivity = Mathf.Lerp(minUserSensitivity, maxUserSensitivity, s * s);
    }
	
	public void resetRotation()
	{
		// The direction's y is 0, so this rotation has no pitch. Its eulerAngles.x is therefore 0,
		// offsetY works out to 0, and rotationY is clamped to ±75.
		Quaternion currentRotation = 
			Quaternion.LookRotation(new Vector3(
				(lookAtTarget.position.x - transform.position.x), 
				0,
				(lookAtTarget.position.z - transform.position.z)));
				
        float offsetY = 360 - currentRotation.eulerAngles.x;
				
		if (offsetY > 180)
			offsetY -= 360;
			
		rotationY = ClampAngle(rotationY, minimumY - offsetY ,maximumY - offsetY);

        Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
        Quaternion yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);

        // Yaw about world up goes on the left and pitch about the local right axis goes on the
        // right. The rotation is set at once, with no smoothing.
        myTransform.rotation = xQuaternion * currentRotation * yQuaternion;
	}


	public void setIsTutorialsFalse()
	{
		isInTutorials = false;

        Screen.showCursor = true;
		Screen.lockCursor = false;
	}
	
	public void setIsTutorialsTrue()
	{
		isInTutorials = true;

        Screen.showCursor = true; 
		Screen.lockCursor = false;
	}
	
	void Start ()
	{
		isPcMove = false;

        minimumX = -180F;
        maximumX = 180F;

        // The parent must carry a PlayerPropsManager, because Update reads it on every frame.
        mPlayerPropsManager = gameObject.transform.parent.gameObject.GetComponent<PlayerPropsManager>();
		
		// Make the rigid body not change rotation
		if (rigidbody)
			rigidbody.freezeRotation = true;

		myTransform = transform;

		originalRotation = myTransform.localRotation;
		Vector3 euler = new Vector3(0,(Camera.main.transform.eulerAngles.y),0);
		
		// Only the main camera's yaw is kept, so the free-look base has no pitch or roll.
		originalRotation.eulerAngles = euler;
		Debug.Log ("originalRotation:" + originalRotation.eulerAngles.y);
		sensitivityAmt = sensitivity;
		Screen.showCursor = true;
		Screen.lockCursor = false;
        OnUpdateSensitivity();
	}
	
	void Update ()
	{
		// Below a timeScale of 0.01 nothing runs, and this also keeps the later division by
		// timeScale away from zero.
		if(Time.timeScale >= 0.01f && !mPlayerPropsManager.snipUIManager.storyController.isOver)
		{
			float delX = 0f;
			float delY = 0f;
			
			// A copy is taken so that touches can be removed while the loop walks the original
			// array.
			ArrayList aliveFingers = new ArrayList(Input.touches);
			if(ignoreCamera != null)
			{
				foreach(Touch touch in Input.touches)
				{
					RaycastHit hit;
					if(Physics.Raycast(ignoreCamera.ScreenPointToRay(touch.position), out hit, 1000f, 1 << ignoreCamera.gameObject.layer))
						aliveFingers.Remove(touch);
				}
			}
			
			if(aliveFingers.Count > 0)
			{
				if(Input.GetMouseButton(0))
				{
					// Keeps the touch with the smallest x, which is the leftmost finger.
					Touch touch = (Touch)aliveFingers[0];
					foreach(Touch t in aliveFingers)
					{
						if(touch.position.x > t.position.x)
							touch = t;
					}
					
					float fixratex;
					float fixratey;
					
					// The rate rises with per-frame movement: under 3 pixels gives 0.1, under 6
					// gives 0.12, and more gives 0.15. The larger of the two axis rates is used,
					// so dx 4 and dy 1 give 0.12.
					if(Mathf.Abs(touch.deltaPosition.x)<2)
					{
						fixratex=0.1f;
					}else if(Mathf.Abs(touch.deltaPosition.x)<3)
					{
						fixratex=0.1f;
					}else if(Mathf.Abs(touch.deltaPosition.x)<6){
						fixratex=0.12f;
					}else
					{
						fixratex=0.15f;
					}
					
					
					
					if(Mathf.Abs(touch.deltaPosition.y)<2)
					{
						fixratey=0.1f;
					}else if(Mathf.Abs(touch.deltaPosition.y)<3)
					{
						fixratey=0.1f;
					}else if(Mathf.Abs(touch.deltaPosition.y)<6)
					{
						fixratey=0.12f;
					}else
					{
						fixratey=0.15f;
					}
					
					mobileTouchFixRate = fixratex>fixratey?fixratex:fixratey;
					
					float fixRate=1;
					
					debugX = touch.position.x;
					debugY = touch.position.y;
					
					if(currentFPSTouch != null)
					{
						// A new finger starts a fresh record, so its first frame gives a zero
						// delta and not a jump from the old finger's position.
						if(currentFPSTouch.touch.fingerId != touch.fingerId)
						{
							currentFPSTouch = new FPSTouch();
							currentFPSTouch.touch = touch;
							currentFPSTouch.position = touch.position;
						}
					} else {
						currentFPSTouch = new FPSTouch();
						currentFPSTouch.touch = touch;
						currentFPSTouch.position = touch.position;
					}
					
					Vector2 deltaPos = touch.position - currentFPSTouch.position;
					currentFPSTouch.position = touch.position;
					
					if(delX!=0f)
					{
						Debug.Log("dx:"+touch.deltaPosition.x+" "+delX);
					}
					
					// For example, a 10-pixel move at rate 0.15 gives delX = 10 × 0.15 × 0.5 =
					// 0.75.
					delX= deltaPos.x * mobileTouchFixRate*fixRate*0.5f;
					delY= deltaPos.y * mobileTouchFixRate*fixRate*0.5f;
					
					preTouchPos = Input.mousePosition;
				}else
				{
					currentFPSTouch=null;
				}
			}else if(!Input.GetMouseButton(0))
			{
				// Also when the release was dropped (its button moved onto the ignored layer meanwhile).
				currentFPSTouch=null;
			}
			
			// The input is zeroed, but the smoothing below still runs.
			if(isInTutorials)
			{
				delX = 0;
				delY = 0;
			}
			
			Quaternion finalQuternion = myTransform.rotation;
			
			if(!isInTutorials)
			{
				Screen.lockCursor = false;
			}
			
			// The check on timeSinceLevelLoad skips the first frame of a level.
			if (Time.timeSinceLevelLoad > 0 && Time.timeScale > 0 && !isPcMove)
			{
				
				if(useLookAtTarget)
				{
					Quaternion currentRotation = Quaternion.LookRotation(new Vector3(
						(lookAtTarget.position.x - this.transform.position.x), 
						(lookAtTarget.position.y - this.transform.position.y), 
					    (lookAtTarget.position.z - this.transform.position.z)));
					
					if (mPlayerPropsManager.continueLerpView)
					{
						// Turns at smoothSpeed × smoothDeltaTime × 2000 degrees per frame; with
						// 0.35 at 0.016 seconds that is about 11.2 degrees.
						Quaternion backquaternion = Quaternion.RotateTowards(myTransform.rotation, currentRotation,
						       smoothSpeed *
						       Time.smoothDeltaTime *
						       2000);
						
						// rotationX and rotationY are rebuilt from the gap between the current
						// facing and the target. When the turn-back ends, manual control then
						// carries on from the current view.
						Quaternion offset = Quaternion.FromToRotation(currentRotation * Vector3.forward, myTransform.rotation * Vector3.forward);
						rotationX = offset.eulerAngles.y;
						// eulerAngles.x is downward positive; rotationY is upward positive.
						rotationY = -offset.eulerAngles.x;
						

						// Ends the turn-back once the view is within 0.01 degrees of the target
						// and user behaviour is not locked.
						if (Quaternion.Angle(currentRotation, backquaternion) < 0.01f && !mPlayerPropsManager.lockUserBehaviour)
						{
							mPlayerPropsManager.continueLerpView = false;
							Debug.Log("Unlock ");
						}
						finalQuternion = backquaternion;
					}else
					{
						rotationX += delX* sensitivityAmt*Time.timeScale* userSensitivity;
						rotationY += delY* sensitivityAmt*Time.timeScale* userSensitivity;
			             
						rotationX = ClampAngle (rotationX, minimumX, maximumX);
						rotationY = ClampAngle (rotationY, minimumY, maximumY);
						
						// Converts the target's pitch into signed upward degrees: an eulerAngles.x
						// of 350 gives 10, and 20 gives -20.
						float offsetY = 360 - currentRotation.eulerAngles.x;
						
						if (offsetY > 180)
							offsetY -= 360;
						
						// Keeps offsetY + rotationY within ±75. For example, an offsetY of 20
						// limits rotationY to the range -95..55.
						rotationY = ClampAngle(rotationY, minimumY-offsetY,maximumY-offsetY);
						
			             
						Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
						Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
			            
						// At 60 fps, 0.35 × (1/60) × 60 gives a factor of 0.35 per frame. Dividing
						// by timeScale offsets the scaling already in smoothDeltaTime.
						finalQuternion = Quaternion.Slerp (myTransform.rotation, 
						        xQuaternion*currentRotation*yQuaternion, 
						         smoothSpeed * Time.smoothDeltaTime *60/Time.timeScale);
					}
					
					myTransform.rotation = finalQuternion;
				}
				else
				{
					rotationX += delX* sensitivityAmt*Time.timeScale* userSensitivity;
					rotationY += delY* sensitivityAmt*Time.timeScale* userSensitivity;
					
					// ClampAngle's folding already keeps the yaw within ±180, so the ±360 bounds
					// never take effect.
					rotationX=ClampAngle (rotationX, -360, 360);
					rotationY=ClampAngle (rotationY, minimumY, maximumY);
					
					Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
					Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);
					
					myTransform.rotation = Quaternion.Slerp (myTransform.rotation, xQuaternion*originalRotation*yQuaternion,smoothSpeed* Time.smoothDeltaTime*60/Time.timeScale);
				}
			}
			
			if (Mathf.Abs(delX) + Mathf.Abs(delY) > 0.0003f)
			{
				if (!isMovoing && mPlayerPropsManager.snipUIManager.crossHairManager.gameObject.activeSelf)
				{
					// The amount passed is the summed movement times 10, so deltas of 0.75 and 0.2
					// give 9.5.
					mPlayerPropsManager.snipUIManager.crossHairManager.StartMove((Mathf.Abs(delX) + Mathf.Abs(delY)) * 10f);
				}
				isMovoing = true;
			}else
			{
                if (isMovoing && mPlayerPropsManager.snipUIManager.crossHairManager.gameObject.activeSelf)
				{
					mPlayerPropsManager.snipUIManager.crossHairManager.EndMove();
				}
				isMovoing = false;
			}

            // This reads lookAtTarget on every frame, even when useLookAtTarget is false.
            Debug.DrawLine(transform.position, lookAtTarget.transform.position);
        }
	}
}
