/*
 * An empty state: every hook does nothing, and Reason always returns true.
 */
using UnityEngine;

public class StateSkeleton : BaseState 
{
	protected override void Action(AIBehaviors fsm)
	{
		
	}
	
	protected override void Init(AIBehaviors fsm)
	{
		
	}
	
	protected override bool Reason(AIBehaviors fsm)
	{
		return true;
	}
	
	protected override void StateEnded(AIBehaviors fsm)
	{
		
	}
}
