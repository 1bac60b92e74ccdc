/*
 * Runs a timed event in the scene: activeSZEvent clears isDone and starts waitForEvent, which
 * waits startTime seconds, calls OnEventStart, waits until endTime and then calls OnEventEnd.
 * Subclasses override these empty hooks.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class SZEvent : MonoBehaviour {

    public class Data
    { }


    public int _fkInstanceID;

    public float startTime;
    public float endTime;

    public StaticMissionContent.Mission mission;

    public bool isDone = false;


    public Action< SZEvent> OnEventDone;




    public virtual void activeSZEvent()
    {
        isDone = false;
        StartCoroutine(waitForEvent());
    }

    //show sign in scene window.
    protected void OnDrawGizmos ( )
    {
        Gizmos.DrawIcon(transform.position, "downArrow.png");
    }

	 protected virtual void OnEventEnd()
    {
    }

    protected virtual void OnEventStart()
    {
    }

    protected virtual void Start()
    {
    }

    protected void Update()
    {
    }

    /// <summary>
    /// Both times count from the activeSZEvent call. With startTime 2 and endTime 5, the start hook
    /// fires at 2 s and the end hook after a further 3 s. A negative startTime ends the coroutine
    /// before either hook runs.
    /// </summary>
    protected IEnumerator waitForEvent()
    {
        if (startTime < 0)
        {
            yield break;
        }

        yield return new WaitForSeconds(startTime);

        OnEventStart();

        if (startTime > endTime && endTime > 0)
        {
            Debug.Log("startTime>endTime");
        }
        yield return new WaitForSeconds(endTime-startTime);

        OnEventEnd();
    }
}
