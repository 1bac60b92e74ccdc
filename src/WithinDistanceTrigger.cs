/*
 * Reports true when any player transform is strictly within distanceThreshold of the AI, comparing
 * squared distances to skip the square root; an empty list gives false.
 */
using UnityEngine;

public class WithinDistanceTrigger : BaseTrigger
{
      public float distanceThreshold = 1.0f;

      protected override bool Evaluate(AIBehaviors fsm)
      {
          Transform[] targets = fsm.GetPlayerTransforms();
          Vector3 myPos = fsm.transform.position;

          for(int i=0; i<targets.Length; i++)
          {
              if((targets[i].position - myPos).sqrMagnitude < distanceThreshold * distanceThreshold) 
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
