/*
 * Each frame, pins the main camera, its parent and the weapon camera to a point offset from the
 * player. It eases the local rotation back to level or, during a pain kick, turns it toward the
 * target chosen by StartPainKick, then adds bob and pitch/yaw/roll offsets to the euler angles. A
 * landing dip is also computed and passed to Ironsights.jumpAmt. Nothing runs while Time.timeScale
 * is below 0.01.
 */
using UnityEngine;

/// <summary>
/// 这个类，首先用于处理换弹，开枪等时候，视角上下左右移动的表现，其次也负责对“疼痛上抬”的处理
/// </summary>
public class CameraKick : MonoBehaviour
{
	
	public Vector3 bobAngles = new Vector3 (0.0f, 0.0f, 0.0f);
	public GameObject gun;
	public GameObject playerObj;
	
	/// <summary>
	/// Added every frame as amount × deltaTime × 75 degrees, so a constant value keeps turning the
	/// camera; 0.2 at deltaTime 0.02 adds 0.3 degrees per frame.
	/// </summary>
	public float CameraYawAmt = 0.0f;
	public float CameraPitchAmt = 0.0f;
	public float CameraRollAmt = 0.0f;
	
	public float dampOriginX;
	public float dampOriginY;

    
	// Returning
	private float returnSpeed = 4.0f;

    public Transform weaponCameraTransform;
    public bool isInPainKickUp = false;

    private Transform myTransform;
    private float lastPainKickTime = 0;

	// Landing effect
	private float landAmt = 20.0f; // amount the player dips
	private float landTime = 0.35f; // number of seconds the player stays dipped
	
	private float landValue = 0;
	private float gunDown = 0.0f;
	
    public void endPainKick()
    {
        isInPainKickUp = false;
    }

    void Start()
    {
		myTransform = transform;
    }

    Quaternion painKickQ;
  
    /// <summary>
    /// 开始疼痛上抬
    /// </summary>
    /// <param name="q">The quaternion representing target rotation</param>
    public void StartPainKick(Quaternion q, Quaternion q2)
    {
        // The first quaternion is used only when no kick is running and more than 4 seconds have
        // passed since it was last used; every other call retargets to q2 without refreshing
        // lastPainKickTime.
        if (!isInPainKickUp && Time.time - lastPainKickTime > 4)
        {
            isInPainKickUp = true;
            painKickQ = q;
            lastPainKickTime = Time.time;
        }
        else
        {
            isInPainKickUp = true;
            painKickQ = q2;
        }
    }
	
	float landStartTime;
	float landElapsedTime;
	
	/// <summary>
	/// True from the frame the player is grounded until the dip is over and the player is airborne
	/// again, so each landing plays one dip.
	/// </summary>
	bool landState;
	
    /// <summary>
    /// 每一帧都被调用
    /// </summary>
	void Update () {
        if (Time.timeScale >= 0.01f)
        {
            FPSRigidBodyWalker walker = playerObj.GetComponent<FPSRigidBodyWalker>();
            Ironsights ironsights = this.playerObj.GetComponent<Ironsights>(); // 获取Ironsights 脚本
            FPSPlayer fpsPlayer = this.playerObj.GetComponent<FPSPlayer>(); // 获取FPSPlayer 脚本

            //playerObj.transform 是玩家物体对应的“变换（Transform）”信息
            //right是变换的X轴，用这个朝向乘以dampOriginX，就是相对于玩家的X偏移。dampOriginX是在Scene Editor中配置的。
            //dampOriginY是相对于玩家的Y偏移
            Vector3 NewCameraPos = playerObj.transform.position +
                playerObj.transform.right * dampOriginX + new Vector3(0, dampOriginY, 0);

            //网先上走两层 - Main IP Camera的“IP”部分。
            //transform.parent： Camera的父物体，是“IP”
            //transform.parent.transform：父物体的Transform信息
            //所以，下边这句话：不仅把Main IP Camera自身位置赋值为NewCameraPos，而且把Camera跟部位置也赋值为这个位置。
            (Camera.main.transform.parent).transform.position = NewCameraPos;
            Camera.main.transform.position = NewCameraPos;
            this.weaponCameraTransform.position = NewCameraPos;

            // 开始的1秒发生的事情的。就是旋转视角到正向。
            if (Time.timeSinceLevelLoad < 1f)
            {
                // For the first second after level load the rotation is forced to identity every
                // frame.
                this.returnSpeed = 10032f;
                base.transform.localRotation = Quaternion.identity;
            }
            else
            {
                this.returnSpeed = 4f;
            }


            if (!isInPainKickUp)
            {
                // Each frame moves smoothDeltaTime × returnSpeed of the remaining angle, e.g.
                // 0.016 × 4 ≈ 6%.
                base.transform.localRotation = Quaternion.Slerp(base.transform.localRotation, Quaternion.identity, Time.smoothDeltaTime * this.returnSpeed);
                this.weaponCameraTransform.localRotation = base.transform.localRotation;
            }
            else
            {
                this.myTransform.localRotation = Quaternion.RotateTowards(this.myTransform.localRotation, this.painKickQ, Time.smoothDeltaTime * 300.0f);
                this.weaponCameraTransform.localRotation = this.myTransform.localRotation;
                // Turning at a fixed 300 degrees per second, the kick ends once the rotation is
                // within 0.1 degrees of the target.
                if (Quaternion.Angle(this.myTransform.localRotation, this.painKickQ) < 0.1f)
                {
                    this.isInPainKickUp = false;
                }
            }
            // Bob is subtracted on X and Z, and the weapon camera receives the same angles so both
            // views stay aligned.
            Vector3 eulerAngles = new Vector3(Camera.main.transform.localEulerAngles.x - this.bobAngles.x + (this.CameraPitchAmt * Time.deltaTime * 75.0f), Camera.main.transform.localEulerAngles.y + (this.CameraYawAmt * Time.deltaTime * 75.0f), (Camera.main.transform.localEulerAngles.z - this.bobAngles.z) + (this.CameraRollAmt * Time.deltaTime * 75.0f));
            Camera.main.transform.localEulerAngles = eulerAngles;
            this.weaponCameraTransform.localEulerAngles = eulerAngles;
            this.landElapsedTime = Time.time - this.landStartTime;

            // 下落动画
            if ((walker.fallingDistance < 1.25f) && !walker.jumping)
            {
                if (!this.landState)
                {
                    this.landStartTime = Time.time;
                    this.landState = true;
                }
            }
            else if (this.landState && (this.landElapsedTime >= this.landTime))
            {
                this.landState = false;
            }


            if (this.landElapsedTime < this.landTime)
            {
                // With landTime 0.35 and landAmt 20 the value falls about 3.5 over the first 0.175
                // s, then climbs back about 3.5.
                if (this.landElapsedTime > (this.landTime / 2f))
                {
                    this.landValue += this.landAmt * Time.deltaTime;
                }
                else
                {
                    this.landValue -= this.landAmt * Time.deltaTime;
                }
            }
            else
            {
                this.landValue = 0f;
            }



            // Zoomed, the gun dips half as far: landValue -3.5 gives about -0.036 unzoomed and
            // -0.018 zoomed.
            if (!fpsPlayer.zoomed)
            {
                this.gunDown = landValue / 96f;
            }
            else
            {
                this.gunDown = landValue / 192f;
            }
            ironsights.jumpAmt = this.gunDown;
        }
	}
}
