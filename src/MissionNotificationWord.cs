/*
 * Controls one floating notification line. ShowNotification sets the label, centres it
 * horizontally, types it out and returns how long it stays. moveUp then slides the line up while
 * fading it and destroys it. UILabel, TypewriterEffect and LabelColorChanger must be on the same
 * object.
 */
using UnityEngine;
using System.Collections;

public class MissionNotificationWord : MonoBehaviour {
	UILabel label;
	LabelColorChanger labelColorChanger;
	TypewriterEffect typewriteEffect;
	string word;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

	IEnumerator moveUp(float stayTime)
	{
		Debug.Log("delta:" + stayTime);
		// The move and fade start 0.2 s before the stay time ends, and the object is destroyed one
		// second after that.
		yield return new WaitForSeconds(stayTime - 0.2f);
		object[] moveArgs = new object[]{"position", transform.localPosition + new Vector3(0, 20, 0), "time", 0.5f, "islocal", true};
		iTween.MoveTo(gameObject,iTween.Hash(moveArgs));
		
		object[] fadeArgs = new object[]{"from", 1f, "to", 0f, "time", 0.5f, "onupdate", "updateColor", "onupdatetarget", gameObject};
		iTween.ValueTo(gameObject,iTween.Hash(fadeArgs));
		Destroy(gameObject, 1);
		
	}
	
	public float ShowNotification(string word)
	{
		label = GetComponent<UILabel>();
		typewriteEffect = GetComponent<TypewriterEffect>();
		labelColorChanger = GetComponent<LabelColorChanger>();
		this.word = word;
		label.text = word;
		float width = label.relativeSize.x * transform.localScale.x;
		Debug.Log("width:" + width);
		Vector3 position = transform.localPosition;
		// Shifting left by half the scaled width centres the text on x = 0.
		position.x = - width / 2;
		transform.localPosition = position;
		
		
		typewriteEffect.ShowText(word);
		// The stay time is the typing time plus one second: 20 characters at 20 characters per
		// second give 2 s.
		float stayTime = (float)word.Length / typewriteEffect.charsPerSecond + 1;
		StartCoroutine(moveUp(stayTime));
        return stayTime;
	}

	public void updateColor(float rate)
	{
		labelColorChanger.color = new Color(1, 1, 1, rate);
	}
}
