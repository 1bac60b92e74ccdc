using UnityEngine;

/// <summary>
/// Start and Update have no body, so this component does no work on its own.
/// </summary>
public class MapBankRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
