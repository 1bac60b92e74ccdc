/*
 * Zombie variant that chases its target with a NavMeshAgent. While moving, it turns off its
 * NavMeshObstacle so the obstacle and the agent are not enabled together. Agent speed is 1.2 times
 * the player props motion multiplier. The destination is picked again every 3 seconds, near the
 * target with a random offset.
 */
using System;
using UnityEngine;

public class BossAI : ZombieAI
{
	private NavMeshAgent agent;
	private float lastModifiedTargetTime;
	private NavMeshObstacle obstacle;
	private Vector3 target;

	protected float getSpeed()
	{
		return 1.2f;
	}

	protected override void OnChangedToDead()
	{
	}

	protected override void OnChangedToIdle()
	{
	}

	protected override void OnChangedToMove()
	{
	}

	protected override void OnMove()
	{
		if (this.obstacle != null)
		{
			this.obstacle.enabled = false;
		}
		this.agent.enabled = true;
		float motionSpeed = 1f;
		if (this.playerPropsManager != null)
		{
			motionSpeed = this.playerPropsManager.zombieMotionSpeed;
		}
		this.agent.speed = this.getSpeed() * motionSpeed;
		this.agent.angularSpeed = this.angularSpeed * motionSpeed;
		// A zero time means no destination has been chosen yet.
		if (this.lastModifiedTargetTime == 0f || Time.time - this.lastModifiedTargetTime > 3f)
		{
			// The spread is the squared axis distance divided by 25. At 10 units away on x, the
			// offset lies in -4..4; at 5 units it lies in -1..1, so the boss aims more exactly as
			// it closes in.
			float spreadX = Mathf.Pow(this.agent.gameObject.transform.position.x - this.GetTargetObject().transform.position.x, 2f) / 25f;
			float spreadZ = Mathf.Pow(this.agent.gameObject.transform.position.z - this.GetTargetObject().transform.position.z, 2f) / 25f;
			this.target = this.GetTargetObject().transform.position;
			this.target.x += UnityEngine.Random.Range(-spreadX, spreadX);
			this.target.z += UnityEngine.Random.Range(-spreadZ, spreadZ);
			this.lastModifiedTargetTime = Time.time;
		}
		this.agent.SetDestination(this.target);
	}

	protected override void resetSpeed()
	{
	}

	protected override void Start()
	{
		base.Start();
		this.obstacle = base.gameObject.GetComponent<NavMeshObstacle>();
		this.agent = this.zombieObject.GetComponent<NavMeshAgent>();
		if (this.agent == null)
		{
			// Adds an agent when the zombie object has none, so OnMove can always use one.
			this.agent = this.zombieObject.AddComponent<NavMeshAgent>();
		}
		this.agent.ActivateCurrentOffMeshLink(true);
	}

	protected override void Update()
	{
		base.Update();
	}
}
