/*
 * Runs a timed protect mission. Start launches get_success by name, and after successTime seconds
 * it declares a win. If OnNpcDie arrives first, the state becomes Failed and the success coroutine
 * is stopped by the same name. Either outcome shows a centered message through OnGUI and loads
 * scene 0 three seconds later.
 */
using UnityEngine;
using System.Collections;

public class Protect_Somewhere_Story : MonoBehaviour {

    private enum StoryState
    {
        Playing,
        Failed,
        Success
    }
    private StoryState state = StoryState.Playing;

    /// <summary>
    /// Seconds the NPC must survive for the mission to succeed.
    /// </summary>
    public float successTime=60;

    IEnumerator get_success() {
		yield return new WaitForSeconds (successTime);
		state = StoryState.Success;  

        StartCoroutine(returnToMainPanel());
		yield return null;
	}

    void OnGUI() {
        if (state == StoryState.Failed)
        {
            GUI.TextField(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 50, 200, 100), "YOU LOSS");
        }
        else if (state == StoryState.Success)
        {
            GUI.TextField(new Rect(Screen.width / 2 - 100, Screen.height / 2 - 50, 200, 100), "YOU WIN");   
        }    
    }
    public void OnNpcDie()
    {
        Debug.Log("OnNpcDie");
        state = StoryState.Failed;
        StartCoroutine(returnToMainPanel());
        // Stopping by name works because Start launched this coroutine with the string overload.
        StopCoroutine("get_success");
    }
    public void OnProtectAttack(AIBehaviors_AttackData attackData)
    {
        Debug.Log("OnProtectAttack" + attackData.damage);
        // Forwards the attack's damage to the NpcAI on the attacked object.
        attackData.target.GetComponent<NpcAI>().OnAttack(attackData.damage);
    
    }

    /// <summary>
    /// The three-second delay keeps the win or loss message on screen before the scene changes.
    /// </summary>
    IEnumerator returnToMainPanel() {

        yield return new WaitForSeconds(3.0f);
        Application.LoadLevel(0);
    }

	void Start () {
		StartCoroutine ("get_success");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
