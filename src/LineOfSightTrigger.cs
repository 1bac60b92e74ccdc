/*
 * An AI trigger that fires while GetClosestPlayerWithinSight(true) finds a player.
 */
using UnityEngine;

public class LineOfSightTrigger : BaseTrigger {

	protected override bool Evaluate(AIBehaviors fsm) {
		return (fsm.GetClosestPlayerWithinSight(true) != null);
	}

	protected override void Init() {
	}
}
