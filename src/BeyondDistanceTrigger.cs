/*
 * Fires when any player is farther than distanceThreshold. Squared lengths are compared, so a
 * threshold of 3 tests against 9. An empty player list returns false.
 */
using UnityEngine;

public class BeyondDistanceTrigger : BaseTrigger
{
	public float distanceThreshold = 1f;

	protected override bool Evaluate(AIBehaviors fsm)
	{
		Transform[] playerTransforms = fsm.GetPlayerTransforms();
		Transform fsmTransform = fsm.transform;
		for (int i = 0; i < playerTransforms.Length; i++)
		{
			Transform playerTransform = playerTransforms[i];
			if ((playerTransform.position - fsmTransform.position).sqrMagnitude > this.distanceThreshold * this.distanceThreshold)
			{
				return true;
			}
		}
		return false;
	}

	protected override void Init()
	{
	}
}
