using UnityEngine;

public class NpcAI : MonoBehaviour 
{
	public GameObject listener;
	public string methodName; 		//die方法
	private AIBehaviors fsm;
	
	void Awake(){
		fsm = GetComponent<AIBehaviors>();
	}
	
	/// <summary>
	/// Sends this component to methodName on listener, and only when both are set.
	/// </summary>
	void die(){
		if(listener!=null && methodName!=null){
			listener.SendMessage(methodName,this);
		}
	}
	
	public void OnAttack (float damage) 
	{
		Debug.Log("NPC OnAttack:"+(fsm!=null ? fsm.health.ToString() : "null"));
		// A dead NPC takes no more hits, so it dies once.
		if(fsm!=null && fsm.health>0){
			fsm.BeHurt(damage);
			if(fsm.health<=0)
			{
				die();
			}
		}
	}
	
	public void OnComplete ()
	{
	     Debug.Log("OnComplete");
	}
	
	
	// Use this for initialization
	void Start () 
	{
	}
	
	
	// Update is called once per frame
	void Update () 
	{
	}
}
