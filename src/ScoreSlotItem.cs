using UnityEngine;

/// <summary>
/// Holds the icon and count label of one reward slot.
/// </summary>
public class ScoreSlotItem : MonoBehaviour {

    public UISprite sprite;
    public UILabel label;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
