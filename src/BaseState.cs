/*
 * Base class for the states of a finite state machine run by an AIBehaviors owner. InitState
 * prepares a state on entry: it resets the cooldown counters, initialises the triggers, calls the
 * subclass Init and plays a random animation. HandleReason runs the triggers first and asks Reason
 * only when none of them fired. HandleAction updates deltaTime and runs Action at most once per
 * cooldownTime, optionally only cooldownLimit times per entry. cooledDownTime, cooldowns and
 * lastActionTime carry over between these calls, so InitState should run before HandleAction for
 * deltaTime to measure from entry.
 */
using System;
using UnityEngine;

public abstract class BaseState : MonoBehaviour
{
	public bool isEnabled = true;
	public string name = string.Empty;
	public BaseTrigger[] triggers = new BaseTrigger[0];
	public bool initResetsCooldown = true;
	public float cooldownTime;
	public bool switchStateIfStillCoolingDown;
	public BaseState stillCoolingDownState;
	public bool hasCooldownLimit;
	public int cooldownLimit = 3;
	public BaseState cooldownLimitExceededState;
	public float movementSpeed = 1f;
	public float rotationSpeed = 90f;
	public AIBehaviorsAnimationStates animationStatesComponent;
	public AIBehaviorsAnimationState[] animationStates = new AIBehaviorsAnimationState[1];
	public AudioClip audioClip;
	public float audioVolume = 1f;
	public float audioPitch = 1f;
	public float audioPitchRandomness;
	public bool loopAudio;
	protected float deltaTime;
	private float cooledDownTime;
	private int cooldowns;
	private float lastActionTime;

	/// <summary>
	/// Stops at the first trigger that fires. That trigger has already changed fsm's state in its
	/// own HandleEvaluate, so the remaining triggers are not evaluated.
	/// </summary>
	protected bool CheckTriggers(AIBehaviors fsm)
	{
		for (int i = 0; i < triggers.Length; i++)
		{
			BaseTrigger baseTrigger = triggers[i];
			if (baseTrigger.HandleEvaluate(fsm))
			{
				return true;
			}
		}
		return false;
	}

	private bool CoolDownFinished()
	{
		// The comparison is strict, so a cooledDownTime of 0 counts as finished as soon as
		// Time.time is above 0.
		return this.cooledDownTime < Time.time;
	}

	public void EndState(AIBehaviors fsm)
	{
		this.StateEnded(fsm);
	}

	public void HandleAction(AIBehaviors fsm)
	{
		// deltaTime is updated on every call, including calls where the cooldown skips Action.
		this.ProcessTimeDelta();
		if (this.CoolDownFinished())
		{
			if (this.hasCooldownLimit)
			{
				// Action runs cooldownLimit times. With a limit of 3, the fourth call switches to
				// cooldownLimitExceededState instead.
				if (this.cooldowns >= this.cooldownLimit)
				{
					fsm.ChangeCurStateActive(this.cooldownLimitExceededState);
					return;
				}
				this.cooldowns++;
			}
			// The next allowed time is set before Action runs. With cooldownTime 2 at Time.time
			// 10, the next Action can run once Time.time passes 12.
			this.cooledDownTime = Time.time + this.cooldownTime;
			this.Action(fsm);
		}
	}

	public bool HandleReason(AIBehaviors fsm)
	{
		// Returns true only when no trigger fired and Reason also returns true.
		return !this.CheckTriggers(fsm) && this.Reason(fsm);
	}

	public void InitState(AIBehaviors fsm)
	{
		// Clearing the counter on every entry makes cooldownLimit count per activation.
		this.cooldowns = 0;
		if (this.initResetsCooldown)
		{
			this.cooledDownTime = 0f;
		}
		else if (this.switchStateIfStillCoolingDown && !this.CoolDownFinished())
		{
			if (this.stillCoolingDownState != this)
			{
				fsm.ChangeCurStateActive(this.stillCoolingDownState);
				return;
			}
			UnityEngine.Debug.LogWarning("Switching back to the same state when a cooldown isn't finished would lock up the system, choose another state other than '" + this.name + "' in the state '" + this.name + "'");
		}
		// Setting lastActionTime here makes the first deltaTime measure the time since entry.
		this.lastActionTime = Time.time;
		this.deltaTime = 0f;
		this.InitTriggers();
		this.Init(fsm);
		this.PlayRandomAnimation(fsm);
	}

	private void InitTriggers()
	{
		for (int i = 0; i < this.triggers.Length; i++)
		{
			BaseTrigger baseTrigger = this.triggers[i];
			baseTrigger.HandleInit();
		}
	}

	private void ProcessTimeDelta()
	{
		this.deltaTime = Time.time - this.lastActionTime;
		this.lastActionTime = Time.time;
	}

	public void PlayRandomAnimation(AIBehaviors fsm)
	{
		if (this.animationStates.Length > 0)
		{
			// The integer Random.Range excludes its maximum, so the index lies between 0 and
			// Length-1.
			int animationStateIndex = UnityEngine.Random.Range(0, this.animationStates.Length);
			fsm.PlayAnimation(this.animationStates[animationStateIndex]);
		}
	}

	public virtual bool RotatesTowardTarget()
	{
		return false;
	}

	public override string ToString()
	{
		return this.name;
	}

	protected abstract void Action(AIBehaviors fsm);
	protected abstract void Init(AIBehaviors fsm);
	protected abstract bool Reason(AIBehaviors fsm);
	protected abstract void StateEnded(AIBehaviors fsm);
}
