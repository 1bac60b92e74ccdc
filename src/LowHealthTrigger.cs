/*
 * An AI trigger that fires once the behaviour's health is at or below healthThreshold, which is 50
 * by default.
 */
using UnityEngine;

public class LowHealthTrigger : BaseTrigger {
	public float healthThreshold = 50;

	protected override bool Evaluate(AIBehaviors fsm) {
		return IsThresholdCrossed(fsm);
	}

	protected override void Init() {
	}

	public bool IsThresholdCrossed(AIBehaviors fsm) {
		return fsm.GetHealthValue() <= healthThreshold;
	}	
}
