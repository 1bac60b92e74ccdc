using UnityEngine;

// The player's walking state that CameraKick reads; the sniper stands still.
public class FPSRigidBodyWalker : MonoBehaviour
{
	public float fallingDistance;
	public bool jumping;
}
