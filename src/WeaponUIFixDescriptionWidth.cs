using UnityEngine;

[ExecuteInEditMode]
public class WeaponUIFixDescriptionWidth : MonoBehaviour {

	public UISprite anchor;
	public UILabel label;
	public UIRoot root;
	// Use this for initialization
	void Start () {
		label = this.GetComponent<UILabel>();
		root = NGUITools.GetRoot(this.gameObject).GetComponent<UIRoot>();
	}
	
	// Update is called once per frame
	void Update () {
		this.label.lineWidth=(int)(this.root.GetFixedWidth()-this.transform.localPosition.x - 180);
	}
}
