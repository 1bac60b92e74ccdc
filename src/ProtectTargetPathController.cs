/*
 * Moves the target along a named iTween path over the event's span, endTime minus startTime. It
 * moves at constant speed, faces along the path and ignores time scale. When the tween completes,
 * iTween calls OnTweenEnd here, which marks the event done and raises OnEventDone.
 */
using UnityEngine;

public class ProtectTargetPathController : SZEvent {

	public Transform target;
	public GameObject completeListener;
	protected override void OnEventStart ()
	{
		iTweenPath path = GetComponent<iTweenPath>();
		
		Debug.Log("CharacterPathController OnEventStart:" + (path != null ? path.pathName : null));
		
		float timeInterval = endTime - startTime;
		
		// With no path or a span of zero or less, no tween starts, so OnTweenEnd never runs and
		// the event is never marked done.
		if (path != null && timeInterval > 0) {
			
			iTween.MoveTo (target.gameObject, iTween.Hash (
				"path", iTweenPath.GetPath (path.pathName),
				"time", timeInterval,
				"ignoretimescale", true,
				"easetype", iTween.EaseType.linear,
				"orienttopath", true,
				"movetopath", true,
				
				"oncomplete", "OnTweenEnd",
				"oncompletetarget", gameObject,
				"oncompleteparams", "complete"
				
			));
		}	
	}
	
	public void OnTweenEnd () {
		Debug.Log ("ProtectTargetPathController OnTweenEnd");
		isDone = true;
		if (OnEventDone != null) {
			OnEventDone(this);
		}
	}
	
	public void OnTweenUpdate (string what)
	{
	}
	// Use this for initialization
	void Start () {
		// Forwards to SZEvent.Start, which this declaration hides.
		base.Start ();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
