// Stand-in for the AIBehaviors library's DeadState: the AI's last state, in which it does nothing more.
using UnityEngine;

public class DeadState : BaseState
{
	protected override void Action(AIBehaviors fsm) { }
	protected override void Init(AIBehaviors fsm) { }
	protected override bool Reason(AIBehaviors fsm) { return false; }
	protected override void StateEnded(AIBehaviors fsm) { }
}
