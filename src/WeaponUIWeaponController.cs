/*
 * Plays the effects of one shot. DShell plays fireSnd at the main camera when sound is on and
 * starts two coroutines. One shows the muzzle flash after delayMuzzle with a random roll and alpha
 * 0.6, which Update fades into the material's _TintColor until alpha reaches 0 and the renderer is
 * hidden. The other ejects a shell and destroys it 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class WeaponUIWeaponController : MonoBehaviour {
	public AudioClip fireSnd;
	public float delayMuzzle;
	
	public Renderer muzzleFlash;
	
	public GameObject shellPrefab;
	public Transform shellEjectPosition;
	public float shellEjectDelay;
	public Vector3 shellEjectDirection = new  Vector3(0,0,0);
	public Vector3 shellScale = new Vector3(1,1,1);
	public float shellForce = 0.2f;
	public float shellUp = 0.75f;
	public float shellSide = 1.0f;
	public float shellForward = 0.1f;
	public float shellRotateUp = 0.25f;
	public float shellRotateSide = 0.25f;
	public float shellDuration = 5;
	
	public float muzzleFlashReduction = 6.5f;
	public Color muzzleFlashColor = new Color(1,1,1,0);
	
	public void DShell() {
		
		if(GameSetting.GetInstance().playerConfiguration.isSoundOn)
		{
			AudioSource.PlayClipAtPoint(fireSnd,UnityEngine.Camera.main.transform.position);
		}
		
		//spawn shell
		StartCoroutine(SpawnShell());
		//spawn muzzle flash
		StartCoroutine(MuzzFlash());
	}
	
	IEnumerator MuzzFlash() { 
		if(muzzleFlash != null) {
			yield return new WaitForSeconds(delayMuzzle);
			
			Vector3 rotation = muzzleFlash.transform.localRotation.eulerAngles;
			rotation.z = Random.value * 360;
			muzzleFlash.transform.localRotation = Quaternion.Euler(rotation);
			
			muzzleFlash.enabled = true;
			
			// At the default reduction of 6.5 per second, 0.6 fades out in about 0.09 s.
			muzzleFlashColor.a = 0.6f;
		}
	}
	
	//Muzzle initial state
	void OnEnable () {
		if(muzzleFlash != null) {
			muzzleFlash.enabled = false;
			// Caching the material tint keeps its RGB; Update only lowers alpha before writing it
			// back.
			muzzleFlashColor = muzzleFlash.renderer.material.GetColor("_TintColor");
			
		}
	}
	
	IEnumerator SpawnShell(){
		
		if(shellPrefab != null) {
			if(shellEjectDelay > 0) {
				yield return new WaitForSeconds(shellEjectDelay);
			}
		
		// Still inside the shellPrefab check: with no prefab, nothing below runs.
		GameObject shell = Instantiate(shellPrefab,shellEjectPosition.position,
		                               shellEjectPosition.transform.rotation) as GameObject;
		shell.transform.parent = transform;
		shell.transform.localScale = shellScale * 1;
		// Recomputed on every shot, so each axis gets a random factor: side 0.7–1.1, up 0.6–1.1
		// and forward 0.4–0.6 times its setting.
		shellEjectDirection = new Vector3(shellSide * 0.7f + shellSide * 0.4f * UnityEngine.Random.value
			, shellUp * 0.6f + shellUp * 0.5f * UnityEngine.Random.value
			, shellForward * 0.4f + shellForward * 0.2f * UnityEngine.Random.value);

			
		if(shell.rigidbody != null) {
			shell.rigidbody.AddForce(
				shellEjectPosition.transform.TransformDirection(shellEjectDirection) *shellForce/ Time.timeScale
				,ForceMode.Impulse);
		}
		
		// The spawned shell must carry ShellEjection. That script is turned off and the collider
		// disabled, so neither plays a part in its flight.
		shell.GetComponent<ShellEjection>().enabled=false;
		shell.layer=LayerMask.NameToLayer("Gun");
		shell.collider.enabled=false;
		shell.name="Shell";
		yield return new WaitForSeconds(0.5f);
		Destroy(shell);
		}
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(muzzleFlash != null && muzzleFlash.enabled == true) {
			if(muzzleFlashColor.a >0 ) {
				muzzleFlashColor.a-= muzzleFlashReduction * Time.deltaTime;
				muzzleFlash.renderer.material.SetColor("_TintColor",muzzleFlashColor);
				
			} else {
				muzzleFlash.enabled = false;
			}
		}
	}
}
