/*
 * Counts a UILabel from startNum to endNum over duration once startAnimation is set, starting the
 * audio on the first frame and stopping it when done. Setting startNum rewrites the label at once.
 */
using UnityEngine;

public class WordCountAnimation : MonoBehaviour {

	public bool startAnimation=false;
	public enum Type{ Integer, MinSec};
	public int _startNum;
	public int endNum;
	public float duration;
	public Type type;
	
	public AudioSource audioSource;
	
	public bool isFinished=false;
	
	public int startNum{
		get{return _startNum;}
		set{
			_startNum=value;
			if(label==null){
				label = GetComponent<UILabel>();
			}
			label.text=formatCount(_startNum);
		}
	}
	
	private UILabel label;
	private float startAnimationTime;
	
	string formatCount(int count)
	{
		if(type == Type.Integer)
		{
			return count.ToString();
		}
		
		if(type == Type.MinSec)
		{
			// E.g. 125 gives "2:05", 45 gives "45" and 5 gives "05".
			int minute = count / 60;
			int second = count % 60;
			
			if(minute > 0)
			{
				return minute.ToString()+":"+ second.ToString().PadLeft(2,'0');
			}
			
			return second.ToString().PadLeft(2,'0');
		}
		return string.Empty;
	}
	// Use this for initialization
	void Start () {
		this.label = GetComponent<UILabel>();
		this.label.text = formatCount(startNum);
		this.isFinished=false;
	}
	
	// Update is called once per frame
	void Update () {
		// A zero startAnimationTime marks the count as not begun. When startNum equals endNum
		// nothing runs and isFinished stays false.
		if(startAnimation && startAnimationTime <= 0 && startNum != endNum)
		{
			if(GameSetting.GetInstance().playerConfiguration.isSoundOn){
				this.audioSource.Play();
			}
			startAnimationTime = Time.time;
		}
		
		if(startAnimation && startNum != endNum)
		{
			// The extra 0.1 s lets Lerp, which clamps at 1, write endNum before isFinished is set;
			// the int cast truncates.
			if(startAnimationTime + duration + 0.1f > Time.time)
			{
				label.text = formatCount((int)Mathf.Lerp(startNum,endNum,(Time.time - startAnimationTime) / duration));
			}
			else
			{
				if(isFinished==false&&audioSource!=null){
					audioSource.Stop();
				}
				isFinished=true;
			}
		}
	}
}
