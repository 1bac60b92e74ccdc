/*
 * Runs a scripted camera move as an event. Starting the event locks player input and tweens a
 * look-at target along a path to the path's last point, over the event's duration. When the tween
 * completes, the event is marked done and OnEventDone is notified. Ending the event unlocks input.
 * Start finds the player by object name, and also the target when none is set.
 */
using UnityEngine;
using System.Collections;

public class ViewPointController : SZEvent {

    public Transform target;

    public bool debug = false;

    PlayerPropsManager mPlayerPropsManager;
    IEnumerator endViewPoint()
    {
        yield return new WaitForSeconds(0.2f);
        OnEventEnd();
		if(mPlayerPropsManager!=null){
        	mPlayerPropsManager.lockUserBehaviour = false;
		}
    }
    protected override void OnEventEnd()
    {
        base.OnEventEnd();
		if(mPlayerPropsManager!=null){
        	mPlayerPropsManager.lockUserBehaviour = false;
		}
    }
    protected override void OnEventStart()
    {
        base.OnEventStart();
		if(mPlayerPropsManager!=null){
			mPlayerPropsManager.lockUserBehaviour = true;
			mPlayerPropsManager.continueLerpView = true;
		}
        iTweenPath path = GetComponent<iTweenPath>();

        Debug.Log("ViewPointController OnEventStart:"+(path != null ? path.pathName : ""));
        float time = (endTime - startTime);
        // With no path, or with a duration (endTime - startTime) of zero or less, the target stays
        // where it is and no completion callback follows.
        if (path != null && time > 0)
        {
            Vector3[] points = iTweenPath.GetPath(path.pathName);
            Debug.Log("CheckPath:"+points[points.Length - 1]);
            points[0] = target.gameObject.transform.position;
            Vector3 toTarget = points[points.Length -1];
            // The target first jumps onto the ray through the screen center, at the same distance
            // it had from the destination, so the tween starts from where the camera is looking.
            Vector3 lookAt = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2,Screen.height/2,0)).GetPoint(Vector3.Distance(toTarget,target.position));
            target.position = lookAt;

            object[] parms = new object[] {
			"position", toTarget,
			"time", time,
            "ignoretimescale",true,
		    "easetype",iTween.EaseType.linear,
            "oncomplete", "OnTweenEnd",
			"oncompletetarget", this.gameObject};
            iTween.MoveTo(target.gameObject,iTween.Hash(parms));
        }
    }
    
    public void OnTweenEnd()
    {
        Debug.Log("ViewPointController OnTweenEnd");
        isDone = true;
        if(OnEventDone != null)
            OnEventDone(this);
    }
	// Use this for initialization
	void Start () {

        base.Start();
        mPlayerPropsManager = GameObject.Find("!!!FPS Player Main").GetComponent<PlayerPropsManager>();

        if(target == null)
        {
            target = GameObject.Find("LookAtTarget").transform;
        }
	}
	
	// Update is called once per frame
	void Update () {

        // Setting debug starts the event once, on the next frame.
        if(debug)
        {
            OnEventStart();
            debug = false;
        }
	}
}
