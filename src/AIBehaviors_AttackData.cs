/*
 * Carries an attack's damage and, optionally, its target Transform; the one-argument constructor
 * leaves target null.
 */
using UnityEngine;

public class AIBehaviors_AttackData
{
    public float damage;
    public Transform target;

    public
    AIBehaviors_AttackData(float damage)
    {
        this.damage = damage;
    }

    public
    AIBehaviors_AttackData(float damage, Transform target)
    {
        this.damage = damage;
        this.target = target;
    }
}
