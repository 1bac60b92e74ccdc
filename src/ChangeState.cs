/*
 * AI state that, once entered, plays the controller's audio, then replaces the controlled object
 * with a new instance of changeInto at the same position and rotation.
 */
using UnityEngine;

public class ChangeState : BaseState {

    public GameObject changeInto;

    protected override void Action(AIBehaviors fsm)
    {
        Transform transform = fsm.transform;
        Vector3 positon = transform.position;
        Quaternion rotation = transform.rotation;

        Object.Instantiate(changeInto, positon, rotation);
        Object.Destroy(fsm.gameObject);
    }

    protected override void Init(AIBehaviors fsm)
    {
        fsm.PlayAudio();
    }

    protected override bool Reason(AIBehaviors fsm)
    {
        return true;
    }

    protected override void StateEnded(AIBehaviors fsm)
    {
        
    }
}
