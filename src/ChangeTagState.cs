/*
 * AI state that sets the controlled object's tag to newTag when entered; its Action and StateEnded
 * do nothing.
 */
using UnityEngine;

public class ChangeTagState : BaseState
{
    public string newTag = "Untagged";
    protected override void Action(AIBehaviors fsm)
    {
        
    }

    protected override void Init(AIBehaviors fsm)
    {
        fsm.tag = newTag;

    }

    protected override bool Reason(AIBehaviors fsm)
    {
        return true;
    }

    protected override void StateEnded(AIBehaviors fsm)
    {
        
    }
}
