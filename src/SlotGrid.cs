/*
 * Moves its UIGrid upward during a spin, then eases it onto the nearest whole cell, and wraps it
 * so the strip of cells loops. startSlot resets the spin timer and arms the snap phase. Start must
 * run before Update, because it fetches the grid and records the rest position that every wrap and
 * snap is measured from.
 */
using UnityEngine;

public class SlotGrid : MonoBehaviour 
{
	const float backDuration =0.5f;
	
	public float leftTweenTime;
	public AnimationCurve speedCurve;

	private float currentBackTime;
	private float currentTime;
	
	UIGrid grid;
	private float originalY;
	
	// Use this for initialization
	void Start () 
	{
		grid = GetComponent<UIGrid>();
		originalY = transform.position.y;
		currentBackTime = 0;
	}
	
	public void startSlot(float time)
	{
		leftTweenTime = time;
		currentTime = 0;
		currentBackTime = backDuration;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(leftTweenTime > currentTime)
		{
			// The curve is sampled at the elapsed fraction of the spin, and its value is added to
			// y as is on each frame, so the curve is read in units per frame.
			float speed = speedCurve.Evaluate(currentTime/leftTweenTime);
			transform.position = new Vector3(transform.position.x,transform.position.y+speed,transform.position.z);
			currentTime+=Time.deltaTime;
		}else
		{
			if(currentBackTime>0)
			{
				// Adding 0.5 before truncating rounds to the nearest cell: an offset of 2.6 cells
				// gives 3, and 2.4 gives 2. The wrap checks below keep the offset from going
				// negative.
				int cellOffset =(int)((transform.position.y-originalY)/grid.cellHeight+0.5f);
				float targetY = originalY+cellOffset*grid.cellHeight;
				
				Vector3 endPosition = new Vector3(transform.position.x, targetY, transform.position.z);
				
				// As currentBackTime runs down, the lerp fraction grows from 0 toward 1, so the
				// snap starts gently and settles on the cell.
				transform.position = Vector3.Lerp(transform.position, endPosition, (1-currentBackTime/backDuration));
				
				currentBackTime-= Time.deltaTime;
			}
				
		}
		
		Debug.Log ("num:"+(int)((transform.position.y-originalY)/grid.cellHeight+0.5f));
		// With n children, passing n-3 cells above the rest position shifts the grid back by that
		// span. For example, 12 children with a cellHeight of 0.2 wrap at 1.8.
		if(transform.position.y > originalY + grid.cellHeight*(transform.childCount-3))
		{

			Debug.Log("Here:"+transform.position.y+" "+grid.cellHeight+" "+transform.childCount+" "+originalY);
			transform.position = new Vector3(transform.position.x,transform.position.y-grid.cellHeight*(transform.childCount-3),transform.position.z);
		}
		
		if(transform.position.y < originalY)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y+grid.cellHeight*(transform.childCount-3),transform.position.z);
		}
	}
}
