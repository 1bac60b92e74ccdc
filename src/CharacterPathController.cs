/*
 * Event step that moves a target, by default the player, along a named iTween path for the event's
 * duration. Starting the event locks user behaviour on the player's PlayerPropsManager and sends
 * OnMoveStart to tweenListener. When the tween completes, OnTweenEnd sends OnMoveEnd, marks the
 * event done and raises OnEventDone, and ending the event unlocks behaviour again.
 */
using UnityEngine;

/// <summary>
/// This class handle object moving operation
/// </summary>
public class CharacterPathController : SZEvent
{   

    public Transform target;

    public GameObject tweenListener;


    private PlayerPropsManager mPlayerPropsManager;



    protected override void OnEventEnd()
    {
        base.OnEventEnd();

        //License AI operation
        if (mPlayerPropsManager != null)
        {
            mPlayerPropsManager.lockUserBehaviour = false;
        }
    }

    /// <summary>
    /// This is a call back of SZEvent
    /// </summary>
    protected override void OnEventStart()
    {
        base.OnEventStart();

        //Lock AI operation
        if (mPlayerPropsManager != null)
        {
            mPlayerPropsManager.lockUserBehaviour = true;
            mPlayerPropsManager.continueLerpView = true;
        }


        iTweenPath tweenPath = this.GetComponent<iTweenPath>();
        Debug.Log("CharacterPathController OnEventStart:" + (tweenPath != null ? tweenPath.pathName : ""));
        float dur = this.endTime - this.startTime;

        // Without an iTweenPath on this object, or with a non-positive duration, no tween starts,
        // so OnTweenEnd is not reached through this method.
        if (tweenPath != null && dur > 0)
        {
            

            // get tween path from itween

            var path = iTweenPath.GetPath (tweenPath.pathName);

                // The first waypoint is replaced with the target's current position so the move
                // starts from where the target stands.
                path[0] =  target.gameObject.transform.position ;

                object[] property =
                            {
                                "path", path,
                                "time", dur,
                                "movetopath", true,
                                "easetype", iTween.EaseType.linear,
                                "looptype", iTween.LoopType.none,
                                "oncomplete", "OnTweenEnd",
                                "oncompletetarget", gameObject
                            };

                // The completion callback is sent to this object's OnTweenEnd, which finishes the
                // event.
                iTween.MoveTo(target.gameObject, iTween.Hash(property));

                    if (tweenListener != null)
                    {
                        tweenListener.SendMessage("OnMoveStart");
                    }
            
        }

    }

    public void OnTweenEnd()
    {
        Debug.Log("CharacterPathController OnTweenEnd");

        if (tweenListener != null)
        {
            tweenListener.SendMessage("OnMoveEnd");
        }

        isDone = true;

        if (OnEventDone != null)
            OnEventDone(this);
        
    }

    public void OnTweenUpdate(string what)
    {
        Debug.Log("OnTweenUpdate:" + what);
    }

	/// <summary>
	/// The player's PlayerPropsManager and the default target are looked up by the same object
	/// name.
	/// </summary>
	void Start () {
        base.Start();

        mPlayerPropsManager = GameObject.Find("!!!FPS Player Main").GetComponent<PlayerPropsManager>();
        // find player by default

        if (target == null)
        {
            target = GameObject.Find("!!!FPS Player Main").transform;
        }
        

        if (target == null)
        {
			Debug.LogError("cannot find !!!FPS Player Main");
        }


        // set the tween listener to him
        if (tweenListener == null)
        {
			// The listener defaults to a separately named player object.
			tweenListener = GameObject.Find("FPS Player");
        }
	}

    void Update()
    {

    }
	
	
}
