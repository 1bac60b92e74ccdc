using UnityEngine;
using System.Collections;

public class MissionWarningWord : MonoBehaviour {

	public UILabel label;
    public UISprite warningSprite;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(dismiss());
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	public void SetWord(string word)
	{
		label.text = word;
	}

	/// <summary>
	/// Removes itself 2.6 s after Start whatever the word; SetWord only changes the text.
	/// </summary>
	IEnumerator dismiss()
	{
		yield return new WaitForSeconds(2.6f);
		Destroy(gameObject);
	}
}
