using UnityEngine;

public class SpinnerRotationItem : MonoBehaviour
{
	public enum State{
		Static,
		Up,
		Down
	}
	public float speed;
	public float maxSpeed;
	public float upAccelerated;
	public float downAccelerated;

	public int n;
	public float deltaDegree;

	public SpinnerManager spinnerManager;

	public State state=State.Static;
	public AudioClip clip;

	private float lastRotation;

	public void calDownAccelerated(){
		lastRotation = transform.localRotation.eulerAngles.z;
		float tt = (maxSpeed * maxSpeed / 2) / upAccelerated;
		Debug.Log ("Get tt:" + tt);
		float deltaS = deltaDegree + 360 * n - tt;
		downAccelerated = (maxSpeed * maxSpeed / 2) / deltaS;
	}

	void FixedUpdate(){
		if (state == State.Static) {
			speed = 0;
		}else if(state == State.Up){
			speed += upAccelerated*Time.fixedDeltaTime;
			if(speed >= maxSpeed){
				speed = maxSpeed;
				state = State.Down;
			}
		}else if(state == State.Down){
			speed -= downAccelerated*Time.fixedDeltaTime;
			if(speed <= 0){
				speed = 0;

				state = State.Static;
				spinnerManager.OnSpinOver();
			}
		}
		if (speed > 0) {
			Vector3 v = transform.localRotation.eulerAngles;
			float delta = speed*Time.fixedDeltaTime;
			v.z +=delta;
			transform.localRotation = Quaternion.Euler (v);
		}
		int oldSide = (int)(transform.localRotation.eulerAngles.z/45);
		int newSide = (int)(lastRotation/45);
		if (oldSide != newSide) {
			Debug.Log("Play sound:"+oldSide+" "+newSide);
			NGUITools.PlaySound (clip);
		}
		lastRotation = transform.localRotation.eulerAngles.z;
	}

	// Use this for initialization
	void Start ()
	{
		calDownAccelerated ();
	}

}
