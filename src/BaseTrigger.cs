/*
 * Base class for transition conditions attached to a state. HandleEvaluate fires only when the
 * component is enabled, Evaluate returns true and the sub-triggers pass; with no sub-triggers they
 * pass, otherwise any one of them must fire. Sub-triggers go through HandleEvaluate, so a firing
 * sub-trigger switches the state first, and the parent's own switch to transitionState follows it.
 */
using UnityEngine;

public abstract class BaseTrigger : MonoBehaviour
{
	public BaseState transitionState;
	public BaseTrigger[] subTriggers = new BaseTrigger[0];

	protected virtual void ChangeToTransitionState(AIBehaviors fsm)
	{
		fsm.ChangeCurStateActive(this.transitionState);
	}

	private bool CheckSubTriggers(AIBehaviors fsm)
	{
		if (this.subTriggers.Length == 0)
		{
			return true;
		}
		for (int i = 0; i < this.subTriggers.Length; i++)
		{
			BaseTrigger subTrigger = this.subTriggers[i];
			if (subTrigger.HandleEvaluate(fsm))
			{
				return true;
			}
		}
		return false;
	}

	public bool HandleEvaluate(AIBehaviors fsm)
	{
		bool fired = base.enabled && this.Evaluate(fsm) && this.CheckSubTriggers(fsm);
		if (fired)
		{
			this.ChangeToTransitionState(fsm);
		}
		return fired;
	}

	public void HandleInit()
	{
		this.Init();
	}

	protected abstract bool Evaluate(AIBehaviors fsm);
	protected abstract void Init();
}
