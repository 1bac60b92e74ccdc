using UnityEngine;

public class WeaponDetialLogic : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void OnBack ()
	{
		LevelController.GetInstance ().backLastLevel ();
	}
}
