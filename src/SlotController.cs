/*
 * Builds three reel grids of sprite cells at start and starts each reel's SlotGrid spin from
 * button callbacks. initSpinItems clears a grid and fills it with copies of the spinItem prefab
 * that cycle through that reel's sprite names, then asks UIGrid to lay them out. The three extra
 * cells it appends repeat the first three names, which lets SlotGrid loop the reel by jumping back
 * a fixed number of cells. OnBack hands control to LevelController.
 */
using UnityEngine;

public class SlotController : MonoBehaviour 
{
	public UIGrid leftGrid;
	public UIGrid midGrid;
	public UIGrid rightGrid;
	public GameObject spinItem;
	private float zeroSpinGridY;
	
	string[] leftSpinItems = new string[]{  "newslots_item_20",  "newslots_item_21",
		"newslots_item_22",  "newslots_item_23",  "newslots_item_24"
	};
	
	string[] midSpinItems = new string[]{  "newslots_item_25", 
		   "newslots_item_26",  "newslots_item_27",  "newslots_item_28", 
		 "newslots_item_29", "newslots_item_30",  "newslots_item_31", 
		 "newslots_item_32",  "newslots_item_33"
	};
	
	string[] rightSpinItems = new string[]{  "newslots_item_25", 
		   "newslots_item_26",  "newslots_item_27",  "newslots_item_28", 
		 "newslots_item_29", "newslots_item_30",  "newslots_item_31", 
		 "newslots_item_32",  "newslots_item_33"
	};
	
	private void initSpinItems(UIGrid grid,string[] sprints)
	{
        foreach (Transform child in grid.transform)
            Destroy(child.gameObject);

		// Builds Length+3 cells. With five names, the indices run 0..4 and then 0, 1, 2 again, so
		// the last three cells look like the first three and a jump of childCount-3 cells shows
		// the same sprites.
		for(int i=0;i < sprints.Length+3;i++)
		{
			int spriteIndex = i % sprints.Length;
			
			GameObject item = (GameObject)Instantiate(spinItem);
			item.transform.parent = grid.transform;
			// The prefab's scale is copied onto the clone so the new cell keeps the prefab's size
			// under the grid.
			item.transform.localScale = spinItem.transform.localScale;
			item.GetComponent<UISprite>().spriteName = sprints[spriteIndex];
		}
		grid.Reposition();
	}
	
	public void OnBack()
	{
		LevelController.GetInstance ().backLastLevel ();
	}
	
	Vector3 spinItemDefaultPosition = new Vector3(0, -0.1224549f, -0.9999964f);
	Vector3 spinItemDefaultScale = new Vector3(0.9124998f, 0.4625f, 1);
	
	
	public void OnSpinLeft()
	{
		// The spin time is 3 plus a random value from 0.5 to 1, so each reel turns for 3.5 to 4
		// seconds and the reels usually stop at different times.
		leftGrid.gameObject.GetComponent<SlotGrid>().startSlot ( 3+Random.Range(0.5f,1f));
	}
	public void OnSpinMid()
	{
		Debug.Log ("MID:"+midGrid.transform.position.x+" "+midGrid.transform.position.y);
		midGrid.gameObject.GetComponent<SlotGrid>().startSlot ( 3+Random.Range(0.5f,1f));
	}
	public void OnSpinRight()
	{
		rightGrid.gameObject.GetComponent<SlotGrid>().startSlot ( 3+Random.Range(0.5f,1f));
	}
	
	// Use this for initialization
	void Start () 
	{
		initSpinItems (leftGrid, leftSpinItems);
		initSpinItems (midGrid, midSpinItems);
		initSpinItems (rightGrid, rightSpinItems);
		
		zeroSpinGridY = leftGrid.transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
