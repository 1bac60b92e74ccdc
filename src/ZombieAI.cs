/*
 * Base zombie behaviour that subclasses extend through the virtual hooks. Start links the zombie
 * to the player's PlayerPropsManager and finds the target by tag. Only while no action runs,
 * Update moves state from unknow to Idle to Move. In Move it either steps toward the target or
 * starts an attack, whose Invoke of OnAttackOver later clears the action. Once hp reaches 0,
 * OnDead switches to a dissolve shader that Update fades out until the object is destroyed.
 */
using UnityEngine;
using System.Collections;

//负责处理僵尸动画状态和动画控制
public class ZombieAI : MonoBehaviour 
{
    public Renderer mRenderer;

    protected ZombieHead zombieHead;
    protected ZombieBody zombieBody;

    public float hp= 100f;//僵尸的生命值
    public float attackPoint = 1f;//当前僵尸的攻击力
	public string enemyTag = "Player";//敌人的标签
    public float sightDistance = -1f;//僵尸的视觉范围, 如果为-1, 表示无限大
    public float meleeAttackRange = 2f;//近战攻击范围
    public float attackReloadTime = 1f;//攻击间隔时间
    public float angularSpeed = 360f;//僵尸的转向速度
    public float moveSpeed = 1f;//僵尸的移动速度
	public bool isLive=true;
	

	protected GameObject storyGameObject;
	protected StoryController storyController;

	
	public GameObject zombieObject;
	protected PlayerPropsManager playerPropsManager;
	
	private float m_fDestruktionSpeed = 0.5f;
	
	private float dissolveAmount;
	
	protected Transform followTarget;

    public enum State
    {
        unknow = -1,//未知状态
        Idle = 0,//站立状态
        Move,//移动状态
        Dead,//死亡状态
    }

    /// <summary>
    /// Defaults to Idle (value 0), not unknow, so OnChangedToIdle runs only after a reset or if the
    /// Inspector sets it otherwise.
    /// </summary>
    public State state;

    public enum Action {none = 0, attack, hit };

    public Action action;

    protected virtual void Awake()
    {

    }

    protected virtual IEnumerator BodyDispear()
    {
        // A second removal path beside the dissolve, which normally ends after 2 s.
        yield return new WaitForSeconds(20);
        Destroy(gameObject);
    }

    float getDistance()
    {
        return Vector3.Distance(zombieObject.transform.position, GetTargetObject().transform.position);
    }
    
    float getFollowTargetDistance()
    {
    	return Vector3.Distance(zombieObject.transform.position, followTarget.position);
    }
    
    /// <summary>
    /// 获取当前的跟踪对象
    /// </summary>
    /// <returns></returns>
    protected GameObject GetTargetObject()
    {

		// An attract target wins only while the zombie is at least meleeAttackRange from
		// followTarget; within that range it turns back to followTarget.
		if(playerPropsManager.zombieAttractTarget != null 
        && getFollowTargetDistance() >= meleeAttackRange)
        {
			return playerPropsManager.zombieAttractTarget.gameObject;
        }
        
        return followTarget.gameObject;
    }

    protected virtual void GotDamage(float damage)
    {
        hp -= damage;
    }

    // Hits the target; the zombie acts again after attackReloadTime.
    protected virtual void OnAttack()
    {
        GetTargetObject().SendMessage("ApplyDamage", new Damage(attackPoint, this), SendMessageOptions.DontRequireReceiver);
        // Reload time is divided by zombieMotionSpeed: 1 s at speed 2 ends the attack after 0.5 s.
        Invoke("OnAttackOver", attackReloadTime / playerPropsManager.zombieMotionSpeed);
    }

    protected virtual void OnAttackOver()
    {
        action = Action.none;
    }

    public virtual void OnBodyAttacked(float damage)
    {
        GotDamage(damage );
    }

    // The burn grenade's blast (its damage falls off from the centre) and its flames (no art here).
    public virtual void OnExplode(float damage)
    {
        GotDamage(damage);
    }

    public virtual void GotBurned(int damage)
    {
    }

    protected virtual void OnChangedToDead()
    {
    }

    protected virtual void OnChangedToIdle()
    {
    }
    
    protected virtual void OnChangedToMove()
    {
    }
    protected virtual bool OnCheckAttackAction()
    {
    	float distance = getDistance();    
    	
    	// Distance is measured from zombieObject but the facing from this transform; they differ
    	// only when zombieObject is another object.
    	Vector3 dirVector= GetTargetObject().transform.position-transform.position;

		dirVector.y=0;

		float angle=Quaternion.Angle(Quaternion.LookRotation(dirVector),transform.rotation);
    	// An attack needs the zombie alive, nearer than meleeAttackRange, with no action running
    	// and facing the flattened target direction within 30°.
    	if(hp>0&&distance<meleeAttackRange && action==Action.none&&angle<30){
    		return true;
    	}
    	return false;
    }

    protected virtual void OnDead()
    {
        state = State.Dead;
        OnChangedToDead();
        if(storyGameObject!=null){
	        storyGameObject.SendMessage("addKills");
			storyGameObject.SendMessage("addCash",100);
		}

		startDissolve=true;
		
        mRenderer.material.shader = shaderDissolve;
        mRenderer.material.SetTexture("_DissolveSrc", Resources.Load("Shaders/Clouds") as Texture);
        isLive = false;

        StartCoroutine("BodyDispear");

    }
    
    

    public virtual void OnHeadAttacked(float damage)
    {
        // Head hits count five times: 20 damage removes 100 hp.
        GotDamage(damage * 5);
    }

    protected virtual void OnHitOver()
    {

    }

    // Turns towards the target and walks forward.
    protected virtual void OnMove()
    {
        float rate = playerPropsManager.zombieMotionSpeed;
        Vector3 dirVector = GetTargetObject().transform.position - zombieObject.transform.position;
        dirVector.y = 0;
        // Turns at most angularSpeed × rate degrees per second, e.g. 7.2° in a 0.02 s frame at 360
        // and rate 1, while walking along its current forward, so it curves toward the target.
        zombieObject.transform.rotation = Quaternion.RotateTowards(zombieObject.transform.rotation, Quaternion.LookRotation(dirVector), angularSpeed * rate * Time.deltaTime);
        zombieObject.transform.position += zombieObject.transform.forward * moveSpeed * rate * Time.deltaTime;
    }

    public virtual void OnUpdateZombieTarget()
    {
        if (gameObject != null)
        {
            // Clearing the action ends any attack at once, so the next Update re-checks against
            // the new target.
            action = Action.none;
        }
    }

    /// <summary>
    /// 播放速度变化时, 重置当前动画的播放情况
    /// </summary>
    public virtual void resetPlayingAnimationSpeed()
    {
        if (state != State.Dead)
        {
            // Dropping to unknow makes the next free Update call OnChangedToIdle and re-enter Idle
            // and Move, letting subclasses restart their animations at the new speed.
            state = State.unknow;
        }
        
    }
	protected virtual void resetSpeed()
	{
	}
    protected virtual void Start()
    {
    	
        if (zombieObject == null)
        {
            zombieObject = gameObject;
        }
        zombieHead = GetComponentInChildren<ZombieHead>();
        zombieBody = GetComponentInChildren<ZombieBody>();
        
        shaderDissolve = Shader.Find("Dissolve/Dissolve_TexturCoords_mobile");
        
    	int level = GameSetting.GetInstance().playerConfiguration.GetLevel();
    	
    	this.hp += level*2;
		// Integer division: level 7 adds 14 hp and 1 attack point.
		this.attackPoint += level/4;
        // Movement, attack and targeting read playerPropsManager, so this named player object must
        // exist.
        GameObject player = GameObject.Find("!!!FPS Player Main");
        if(player!=null){
	        playerPropsManager = player.GetComponent<PlayerPropsManager>();
	        playerPropsManager.updatezombieMotionSpeedHandle += resetPlayingAnimationSpeed;
	        playerPropsManager.updateZombieTargetHandle += OnUpdateZombieTarget;
	        this.enemyTag = playerPropsManager.enemyTag;
			storyController=player.GetComponent<StoryController>();
	        storyGameObject = this.storyController.currentStoryGameObject;
        }
        
		// A GameObject tagged enemyTag must exist, or this line throws.
		followTarget = GameObject.FindGameObjectWithTag(enemyTag).transform;
    }

	private Shader shaderDissolve;
    protected virtual void Update()
    {
        // Everything below, including the death check and the dissolve, pauses while an attack is
        // in progress.
        if (action == Action.none)
        {
            if (state == State.unknow)
            {
                OnChangedToIdle();
                state = State.Idle;
            }

            if (state == State.Idle)//随时判断僵尸是否进入移动状态
            {
                bool inSight = false;
                // Any sightDistance of 0 or less counts as unlimited, not only -1.
                if (sightDistance > 0)
                {
                    if (getDistance() < sightDistance)
                    {
                        inSight = true;
                    }
                }
                else
                {
                    inSight = true;
                }

                if (inSight)
                {
                    state = State.Move;
                    OnChangedToMove();
                }
            }
            

            if (state == State.Move)//随时判断僵尸是否进入攻击状态
            {
                if (!OnCheckAttackAction())
                {
                    OnMove();
                }
                else//进入攻击状态
                {
                    action = Action.attack;
                    OnAttack();
                }
            }

            if (hp <= 0 && state != State.Dead)
            {
                OnDead();
            }

            if(startDissolve)
            {
            	// At 0.5 per second the dissolve reaches 1 and destroys the zombie 2 s after
            	// death.
            	dissolveAmount += Time.deltaTime * m_fDestruktionSpeed;
				if(dissolveAmount >= 1)
				{
					Destroy(gameObject);
				}
				else
				{
					Debug.Log("startDissolve:"+dissolveAmount);
					mRenderer.material.SetFloat("_Amount", dissolveAmount);			
				}
            		
            }
        }
    }
    
    bool startDissolve=false;
 
}
