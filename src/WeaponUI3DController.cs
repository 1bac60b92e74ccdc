/*
 * Shows one weapon model in a 3D UI view and plays its effects. Assigning weapon runs updateData,
 * which tilts the holder to 22° on X and leaves active only the BoxColliders entries whose name
 * equals the weapon's name, remembering the last match as currentActiveBoxCollider. ShowUpgrade
 * and startR2 act on that remembered object, so weapon must be set first. startFire rewinds and
 * plays the "Fire" clip, and the coroutines chain it into timed bursts.
 */
using UnityEngine;
using System.Collections;

public class WeaponUI3DController : MonoBehaviour {
	private UserWeapon _weapon;

	public bool _startFire;
	public bool _startR1;
	public bool _startR2;
	
	public GameObject[] BoxColliders;
	public GameObject sparkObject;
	public Camera camera;
	public Shader shader;
	
	public void ShowUpgrade() {
		this.currentActiveBoxCollider.GetComponent<WeaponUIBlink>().blink();
		GameObject sparkClone  = Instantiate(this.sparkObject) as GameObject; 
		sparkClone.transform.parent = this.transform;
		sparkClone.transform.position = this.currentActiveBoxCollider.transform.GetChild(0).transform.position;
		sparkClone.transform.rotation = this.camera.transform.rotation;	
	}
	private GameObject currentActiveBoxCollider;
	// Use this for initialization
	void Start () {
	}
	public void startFire(){
		Animation[] animations = transform.GetComponentsInChildren<Animation>();
		Animation activeAnimation=null;
		foreach(Animation candidate in animations){
			if(candidate.gameObject.activeSelf){
				activeAnimation=candidate;
				break;
			}
		}
		if(activeAnimation!=null){
			// Rewinding first makes each call restart the clip even when it is still playing.
			activeAnimation["Fire"].normalizedTime=0;
			activeAnimation.Play("Fire");
		}
		
	}
	private IEnumerator startR1(){
		
		for(int i=0;i<3;i++){
			startFire();
		
			yield return new WaitForSeconds(0.3f);
		}
		
		yield return new WaitForSeconds(0.3f);
	}
	private IEnumerator startR2(){
		if(this.currentActiveBoxCollider!=null){
			
			iTween.RotateTo(this.currentActiveBoxCollider,new Vector3(16.80562f,320.9536f,345.5923f),1f);
			yield return new WaitForSeconds(1.2f);
			for(int i=0;i<3;i++){
				
				startFire();
		
				yield return new WaitForSeconds(0.3f);
			}
			yield return new WaitForSeconds(2.3f);
			iTween.RotateTo(this.currentActiveBoxCollider,new Vector3(22f,0f,0f),1f);
		}
		
		
	}
	private IEnumerator startWeaponAnimation(){
		
		while(true){
			yield return new WaitForSeconds(2f);
			//开始R1
			StartCoroutine(startR1());
			
			// 1.2 s is the length of startR1: three 0.3 s waits plus the trailing 0.3 s.
			yield return new WaitForSeconds(1.2f);
			
			yield return new WaitForSeconds(2f);
			
			
			StartCoroutine(startR2());
			
			// Matches startR2: 1.2 + 3×0.3 + 2.3 = 4.4 s, plus the 1 s rotation back, so one loop
			// lasts 12.6 s.
			yield return new WaitForSeconds(5.4f);
			
			yield return new WaitForSeconds(2f);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
	public void updateData(){
		this.gameObject.transform.rotation = Quaternion.Euler(22f,0,0);
	
		foreach(GameObject boxCollider in BoxColliders){
			// If no name matches, every entry is hidden and currentActiveBoxCollider keeps its
			// previous value.
			if(boxCollider.name==weapon.name){
				boxCollider.SetActive(true);
				currentActiveBoxCollider = boxCollider;
			}
			else{
				boxCollider.SetActive(false);
			}
		}
	}
	private ObjectAnimName curAnim;
	public void DisableWeapon(){
		foreach(GameObject boxCollider in BoxColliders){
			if(boxCollider.name==weapon.name){
				boxCollider.SetActive(false);
			}
		}
	}
	public UserWeapon weapon{
		get{
			return _weapon;	
		}
		set{
			_weapon = value;
			updateData();
		}
	}
	
}
