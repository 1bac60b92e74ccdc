/*
 * Shows one level-up award popup. updateData fills itemParent with a copy of originalItem for each
 * of the shop item, the cash and the gold in award, and skips any part whose amount is zero or
 * less. award must be set before updateData is called. Closing, by Escape once the tutorials are
 * over or by OnClose, tells scoreControllerGameObject through OnLevelupClosed and then destroys
 * the popup.
 */
using UnityEngine;

public class LevelupController : MonoBehaviour {

    public GameObject originalItem;
    public Transform itemParent;
    public LevelupAwardConfiguration.LevelupAward award;

    public GameObject scoreControllerGameObject;
	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) && GameSetting.GetInstance().isTutorialsOver)
		{
			OnClose();
		}
	}

    public void OnClose()
    {
        // The message uses Unity's default option, so if nothing handles OnLevelupClosed an error
        // is logged.
        scoreControllerGameObject.SendMessage("OnLevelupClosed");
        Destroy(gameObject);
    }

    public void updateData()
    {
        if (award.item != null && award.itemNum > 0)
        {
            GameObject go = Instantiate(originalItem) as GameObject;
            // After reparenting, scale and local position are reset so the copy sits at the
            // parent's origin at unit scale.
            go.transform.parent = itemParent;
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            LevelupItemController controller = go.GetComponent<LevelupItemController>();
            controller.itemSprite.spriteName = award.item.altasName;
            controller.numLabel.text = "x" + award.itemNum;
        }
        if (award.cash > 0)
        {
            GameObject go = Instantiate(originalItem) as GameObject;
            go.transform.parent = itemParent;
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            LevelupItemController controller = go.GetComponent<LevelupItemController>();
            controller.itemSprite.spriteName ="cash" ;
            controller.numLabel.text = "x" + award.cash;
            // The cash and gold icons turn off ScaleToFitBound and take the sprite's native pixel
            // size instead; the item icon keeps the fitting.
            controller.itemSprite.gameObject.GetComponent<ScaleToFitBound>().enabled = false;
            controller.itemSprite.MakePixelPerfect();
        }
        if (award.gold > 0)
        {
            GameObject go = Instantiate(originalItem) as GameObject;
            go.transform.parent = itemParent;
            go.transform.localScale = new Vector3(1, 1, 1);
            go.transform.localPosition = new Vector3(0, 0, 0);
            LevelupItemController controller = go.GetComponent<LevelupItemController>();
            controller.itemSprite.spriteName ="gold";
            controller.numLabel.text = "x" + award.gold;
            controller.itemSprite.gameObject.GetComponent<ScaleToFitBound>().enabled = false;
            controller.itemSprite.MakePixelPerfect();
        }
    }
}
