using UnityEngine;

public class SetSensitivityHelper : MonoBehaviour {

    public float sensitivity = 0.5f;

	// Use this for initialization
	void Start () {
        // Copies the inspector value into the player configuration once, when this object starts.
        GameSetting.GetInstance().playerConfiguration.sensitivity = sensitivity;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
