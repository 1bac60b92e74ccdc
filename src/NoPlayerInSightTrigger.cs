/*
 * Evaluate is true only when GetClosestPlayerWithinSight(false) returns null.
 */
using UnityEngine;

public class NoPlayerInSightTrigger : BaseTrigger {
	
	protected override bool Evaluate(AIBehaviors fsm) {
		return fsm.GetClosestPlayerWithinSight(false) == null;
	}
	
	protected override void Init() {
		
	}
}
