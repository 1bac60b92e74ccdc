using UnityEngine;

public class Move : MonoBehaviour {
	private Vector3 originalPosition;
	public float speed = 10;
	public bool reset;
	// Use this for initialization
	void Start () {
		originalPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		 // Moves speed units along x every second. Setting reset snaps back to the Start position once.
		 transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
		if(reset)
		{
			transform.position = originalPosition;
			reset = false;
		}
	}
}
