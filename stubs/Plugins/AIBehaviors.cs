// Stand-in for the AIBehaviors library's AIBehaviors: the state machine that runs the BaseState/BaseTrigger components.
using System.Collections.Generic;
using UnityEngine;

public class AIBehaviors : MonoBehaviour
{
	public BaseState initialState;
	public BaseState[] states = new BaseState[0];
	public BaseState curState;
	public Vector3 curDst;
	public float health = 100f;
	public string checkForPlayerTag = "Player";
	public float sightDistance = 20f;
	public float sightFOV = 90f;
	Transform[] players;

	void Start()
	{
		states = GetComponentsInChildren<BaseState>();
		curDst = transform.position;
		if (initialState == null && states.Length > 0) initialState = states[0];
		ChangeCurStateActive(initialState);
	}

	void Update()
	{
		if (curState != null && curState.HandleReason(this)) curState.HandleAction(this);
	}

	public void ChangeCurStateActive(BaseState state)
	{
		if (curState != null) curState.EndState(this);
		curState = state;
		if (state != null) state.InitState(this);
	}

	public void MoveTowardsAg(Vector3 target, float moveSpeed, float rotationSpeed)
	{
		curDst = target;
		NavMeshAgent agent = GetComponent<NavMeshAgent>();
		if (agent != null) {
			agent.speed = moveSpeed;
			agent.angularSpeed = rotationSpeed;
			agent.SetDestination(target);
			return;
		}
		Vector3 d = target - transform.position;
		transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
		d.y = 0f;
		if (d != Vector3.zero) transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(d), rotationSpeed * Time.deltaTime);
	}

	public void PlayAnimation(AIBehaviorsAnimationState state)
	{
		Animation anim = GetComponentInChildren<Animation>();
		if (state == null || anim == null) return;
		anim.wrapMode = state.animationWrapMode;
		anim.Play(state.name);
	}

	public void PlayAudio()
	{
		AudioSource source = GetComponent<AudioSource>();
		if (source == null || curState == null) return;
		source.clip = curState.audioClip;
		source.volume = curState.audioVolume;
		source.pitch = curState.audioPitch + Random.Range(-curState.audioPitchRandomness, curState.audioPitchRandomness);
		source.loop = curState.loopAudio;
		source.Play();
	}

	public Transform[] GetPlayerTransforms()
	{
		bool stale = players == null || players.Length == 0;
		for (int i = 0; !stale && i < players.Length; i++) stale = players[i] == null;
		if (stale) {
			List<Transform> found = new List<Transform>();
			foreach (GameObject go in GameObject.FindGameObjectsWithTag(checkForPlayerTag)) found.Add(go.transform);
			players = found.ToArray();
		}
		return players;
	}

	// useSightFOV: only players inside the sightFOV cone count; false looks all around, within sightDistance.
	public Transform GetClosestPlayerWithinSight(bool useSightFOV)
	{
		Transform closest = null;
		float best = sightDistance;
		foreach (Transform p in GetPlayerTransforms()) {
			Vector3 d = p.position - transform.position;
			float dist = d.magnitude;
			if (dist > best) continue;
			if (useSightFOV && Vector3.Angle(transform.forward, d) > sightFOV * 0.5f) continue;
			best = dist;
			closest = p;
		}
		return closest;
	}

	public float GetHealthValue()
	{
		return health;
	}

	public void BeHurt(float damage)
	{
		health -= damage;
		if (health > 0f || curState is DeadState) return;
		foreach (BaseState s in states) {
			if (s is DeadState) { ChangeCurStateActive(s); return; }
		}
	}
}
