/*
 * Hurt state: each action moves the agent toward curDst, and entry plays the owner's audio. Reason
 * always returns true, so the state never asks to leave; any exit comes from its triggers.
 */
using System;
using UnityEngine;

public class BeHurtState : BaseState
{
	public bool hitMovesPosition = true;
	public float movePositionAmount = 1f;

	protected override void Action(AIBehaviors ai_behav)
	{
		ai_behav.MoveTowardsAg(ai_behav.curDst, this.movementSpeed, this.rotationSpeed);
	}

	public virtual bool IsInHurt(AIBehaviors ai_behav)
	{
		// True for every current state except a DeadState.
		return !(ai_behav.curState is DeadState);
	}

	protected override void Init(AIBehaviors ai_behav)
	{
		ai_behav.PlayAudio();
	}

	protected override bool Reason(AIBehaviors ai_behav)
	{
		return true;
	}

	protected override void StateEnded(AIBehaviors ai_behav)
	{
	}
}
