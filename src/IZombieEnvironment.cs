/*
 * Settings a zombie reads from its surroundings: two sound checks, position, enemy tag, motion
 * speed, headLargenRate, attract target, and two settable System.Action handles for target and
 * speed updates.
 */
using UnityEngine;

public interface IZombieEnvironment {

    bool canAtmSound();

    bool canGetBurnSound();

    Vector3 position {
        set;
        get;
    }

    string enemyTag {
        get;
        set;
    }

    float zombieMotionSpeed {
        set;
        get;
    }

    float headLargenRate {
        set;
        get;
    }

    System.Action updateZombieTargetHandle {
        get;
        set;
    }

    ZombieAttractTarget zombieAttractTarget {
        get;
        set;
    }

    System.Action updatezombieMotionSpeedHandle {
        get;
        set;
    }
}
