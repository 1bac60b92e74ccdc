using UnityEngine;

/// <summary>
/// Holds followTarget only; Start and Update have no body.
/// </summary>
public class MapButtonPanelPosition : MonoBehaviour {

    public Transform followTarget;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
