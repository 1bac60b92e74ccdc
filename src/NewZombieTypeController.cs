/*
 * Shows the sprites of newly met zombie types in a grid, from a list of sprite names. OnContinue
 * asks snipUIManager to hide the panel.
 */
using UnityEngine;

public class NewZombieTypeController : MonoBehaviour {
	
	public GameObject originalItem;
	
	public UIGridMid grid;
	
	public SnipUIManager snipUIManager;
	
	
	public void OnContinue(){
		snipUIManager.hideNewZombieTypeController();
	}
	
	// Use this for initialization
	void Start () {
	}
	
	public void setZombies(string[] zombies){
		int count = zombies.Length;
		// At most three entries are shown. For example, five names show only the first three.
		if(count > 3){
			count = 3;
		}
		for(int i=0;i<count;i++){
			GameObject zombieSprite = (GameObject)GameObject.Instantiate(originalItem);
			zombieSprite.transform.parent = grid.transform;
			zombieSprite.transform.localScale = new Vector3(342,342,1);
			zombieSprite.transform.localPosition = new Vector3(0,-12,-1);
			zombieSprite.GetComponent<UISprite>().spriteName = zombies[i];
			zombieSprite.GetComponent<UISprite>().MakePixelPerfect();
		}
		// The grid is laid out once, after all the children are added.
		grid.Reposition();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
