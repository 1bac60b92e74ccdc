/*
 * Makes a UI weapon model fire at random through a two-state machine. OnEnable builds the machine
 * once, resets the local rotation, picks idle or fire by coin flip and fetches the animation names
 * for this object's name; Update then ticks the machine. Idle lasts 2–4 s and then flips again. A
 * fire burst plays the fire clip every fireSpeed seconds and always returns to idle.
 */
using UnityEngine;

public class WeaponUIFire : MonoBehaviour {

	public float speed;
	public float fireSpeed;
	
	class WeaponIdleState : FSMBaseState
	{
		private float endTime;
		private WeaponUIFire weaponUIFire;
		public WeaponIdleState(FSMStateMachine stateMachine,WeaponUIFire weaponUIFire) : base(stateMachine)
		{
			this.weaponUIFire = weaponUIFire;
		}
		
		public override void DoEnter()
		{
			endTime = Time.time + Random.Range(2f,4f);
		}
		
		public override void DoExecute()
		{
			if(Time.time > endTime)
			{
				weaponUIFire.changeToRandomState();
			}
		}
		
		public override void DoExit()
		{
		}
	}
	
	private WeaponIdleState idleState;

	class FireState : FSMBaseState
	{
		private float endTime;
		private float lastFireTime;
		private WeaponUIFire weaponUIFire;
		public FireState(FSMStateMachine stateMachine,WeaponUIFire weaponUIFire) : base(stateMachine)
		{
			this.weaponUIFire = weaponUIFire;
		}
		
		public override void DoEnter()
		{
			// Burst length is random between 2× and 10× fireSpeed, capped at 1 s and 3 s:
			// fireSpeed 0.1 gives 0.2–1 s, and fireSpeed 0.5 gives 1–3 s.
			float minDuration=weaponUIFire.fireSpeed*2;
			float maxDuration = weaponUIFire.fireSpeed*10;
			if(minDuration>1) minDuration=1;
			if(maxDuration>3) maxDuration =3;
			endTime = Time.time + Random.Range(minDuration,maxDuration);
			// With -1 the first check passes at once unless fireSpeed exceeds Time.time + 1.
			lastFireTime = -1;
		}
		
		public override void DoExecute()
		{
			if(Time.time > lastFireTime + weaponUIFire.fireSpeed) {
				weaponUIFire.Fire();
				lastFireTime = Time.time;
			}
			
			if(Time.time > endTime) {
				weaponUIFire.stateMachine.changeToNextState(weaponUIFire.idleState);
			}
		}
		
		public override void DoExit()
		{
			
		}
	}
	
	private FireState fireState;
	private FSMStateMachine stateMachine;
	
	void changeToRandomState()
	{
		// Integer Random.Range excludes the upper bound, so this returns 0 or 1 with even odds.
		if(Random.Range(0,2) == 0)
			stateMachine.changeToNextState(fireState);
		else
			stateMachine.changeToNextState(idleState);
	}
	
	void Fire() {
		 Animation[] animations = transform.GetComponentsInChildren<Animation>();
	     Animation activeAnimation=null;
		foreach(Animation candidate in animations){
			// Only the first Animation on an active GameObject plays, so only the shown model
			// fires.
			if(candidate.gameObject.activeSelf){
				activeAnimation=candidate;
				break;
			}
		}
		if(activeAnimation!=null){
			activeAnimation[curAnim.GetFire()].normalizedTime=0;
			   activeAnimation.Play(curAnim.GetFire());
		}
	   

	}
	
	ObjectAnimName curAnim;
	void OnDisable()
	{
		
	}
	
	void OnEnable()
	{
		if(stateMachine == null)
		{
			stateMachine = new FSMStateMachine();
			idleState = new WeaponIdleState(stateMachine,this);
			fireState = new FireState(stateMachine,this);
		}
		transform.localRotation = Quaternion.identity;
		changeToRandomState();
		curAnim = ObjectAnimNameMgr.GetInstance().CreateObjectAnim(this.gameObject.name);
	}
	
	public void SetFireSpeed(float fireSpeed)
	{
		this.fireSpeed = fireSpeed;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		stateMachine.FSMUpdate();
	}
}
