// Stand-in for the AIBehaviors library's AIBehaviorsAnimationStates: a component holding the AI's animation states.
using UnityEngine;

public class AIBehaviorsAnimationStates : MonoBehaviour
{
}
