using UnityEngine;

// The weapon's sights; CameraKick sets how far the gun dips on landing.
public class Ironsights : MonoBehaviour
{
	public float jumpAmt;
}
