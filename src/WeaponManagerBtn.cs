    using UnityEngine;
using Soomla.Store;

public class WeaponManagerBtn : MonoBehaviour
{
    WeaponManagerLogic mWeaponManagerLogic;
	
    // Use this for initialization
    void Start ()
    {
            
    }
	
    // Update is called once per frame
    void Update ()
    {
            
    }
	
    void Awake ()
    {
        mWeaponManagerLogic = GameObject.Find ("WeaponManagerLogic").GetComponent<WeaponManagerLogic> ();
    }
	
    void OnClick ()
    {
    }
}
