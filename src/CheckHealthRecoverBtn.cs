/*
 * Pulses this button while the player's health is below 30 and the item slot is enabled. It scales
 * to 1.2 in 0.3 s, OnV1Complete scales it back to 1 in 0.3 s, and OnV2Complete clears isAniming so
 * Update can start the next pulse.
 */
using UnityEngine;

public class CheckHealthRecoverBtn : MonoBehaviour {
    public IPlayerState iPlayerState;

    /// <summary>
    /// Guards against starting a new scale tween while a pulse is running; only OnV2Complete clears
    /// it.
    /// </summary>
    public bool isAniming;

    // Use this for initialization
    void Start()
    {
       isAniming = false;
       iPlayerState = GameObject.Find("!!!FPS Player Main").GetComponent<PlayerPropsManager>();
    }
	
	// Update is called once per frame
	void Update () {
        // Health comes through the IPlayerState interface of the PlayerPropsManager found at
        // Start.
        if (!isAniming && iPlayerState.getHp() < 30 && GetComponent<SnipUIItemSlot>().itemEable)
        {
            isAniming = true;
			object[] property = {
                                    "x", 1.2f,
                                    "y", 1.2f,
                                    "z", 1.0f,
                                    "time", 0.3f,
                                    "easetype", iTween.EaseType.easeInOutQuart,
                                    "oncomplete", "OnV1Complete",
									"oncompletetarget", gameObject
		    		                                        };
				iTween.ScaleTo(gameObject, iTween.Hash(property));
        }
    }

    public void OnV1Complete()
    {
        object[] property = {
                                "x", 1.0f,
                                "y", 1.0f,
                                "z", 1.0f,
                                "time", 0.3f,
                                "easetype", iTween.EaseType.easeInQuart,
                                "oncomplete", "OnV2Complete",
                                "oncompletetarget", gameObject
		    		                                        };
		iTween.ScaleTo(gameObject, iTween.Hash(property));
    }

    public void OnV2Complete()
    {
        isAniming = false;
    }
}
