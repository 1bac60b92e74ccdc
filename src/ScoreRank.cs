using UnityEngine;

/// <summary>
/// Has no fields and does nothing in its callbacks.
/// </summary>
public class ScoreRank : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
