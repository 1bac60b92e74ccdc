/*
 * Turns the wheel with three states: Up accelerates at upAccelerated until maxSpeed, then Down
 * brakes at downAccelerated to a stop, returns to Static and calls spinnerManager.OnSpinOver.
 * SpinnerManager sets deltaDegree, calls calDownAccelerated and then sets Up, so braking is
 * planned before motion starts. A click plays whenever the angle crosses a 45-degree sector
 * boundary.
 */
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

	/// <summary>
	/// Sets braking so the total turn equals deltaDegree plus n full turns, since reaching maxSpeed
	/// takes v²/(2a) degrees. Example: maxSpeed 720, upAccelerated 720, n 3, deltaDegree 155 give
	/// 360 degrees up, 875 down, and downAccelerated 259200/875 ≈ 296.2.
	/// </summary>
	public void calDownAccelerated(){
		lastRotation = transform.localRotation.eulerAngles.z;
		float upDegrees = (maxSpeed * maxSpeed / 2) / upAccelerated;
		Debug.Log ("Get tt:" + upDegrees);
		float downDegrees = deltaDegree + 360 * n - upDegrees;
		downAccelerated = (maxSpeed * maxSpeed / 2) / downDegrees;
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
			Vector3 angles = transform.localRotation.eulerAngles;
			float delta = speed*Time.fixedDeltaTime;
			angles.z +=delta;
			transform.localRotation = Quaternion.Euler (angles);
		}
		// Sectors divide the 0 to 360 Euler angle into 45-degree steps, so wrapping from 359 to 1
		// also counts as a crossing.
		int sector = (int)(transform.localRotation.eulerAngles.z/45);
		int lastSector = (int)(lastRotation/45);
		if (sector != lastSector) {
			Debug.Log("Play sound:"+sector+" "+lastSector);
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
