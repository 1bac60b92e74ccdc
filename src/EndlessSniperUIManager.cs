using UnityEngine;

// The endless mode's HUD: its zombie environment is what TimeFreezeFXController watches.
public class EndlessSniperUIManager : MonoBehaviour
{
	public IZombieEnvironment endlessSniperController;
}
