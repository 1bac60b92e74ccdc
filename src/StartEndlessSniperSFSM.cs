using UnityEngine;

public class StartEndlessSniperSFSM : MonoBehaviour {

    public GameObject storyObject;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void endEndlessSniperTutorials()
    {
        // The flag is saved before the story object is activated and input is unmasked.
        GameSetting.GetInstance().playerConfiguration.isNotNewToScopeMode = true;
        GameSetting.GetInstance().save();
        storyObject.SetActive(true);
        GameObject.Find("PlayerTutorials").SendMessage("enableEventMask");
        
    }
}
