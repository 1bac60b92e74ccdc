using UnityEngine;

/// <summary>
/// Marker component with no fields or behaviour.
/// </summary>
public class SelfDestructTarget : MonoBehaviour {

	// Use this for initialization
    public SelfDestructTarget ()
    { }
	
}
