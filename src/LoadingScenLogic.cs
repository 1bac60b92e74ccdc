/*
 * Runs the loading screen. Start loads the static levelName asynchronously with scene activation
 * held back, starts the dot animation and shows a random tip. Update follows the load progress and
 * tweens the slider toward it with iTween. The tween's onupdate callback, OnUpdate, writes the
 * slider value and lets the scene activate once the value reaches 1. levelName must be set before
 * this scene starts; if it is null, nothing loads.
 */
using UnityEngine;
using System.Collections;

public class LoadingScenLogic : MonoBehaviour {
	public UISlider progressBar;
	public UISprite[] loadingPoint;
	public float lastCheckRate;
    public float pointAnimationDuration = 2f;
    public UILabel label;
    public static string levelName;
	AsyncOperation async;
	void loadAsync()
	{
		if(levelName != null)
		{
			async = Application.LoadLevelAsync(levelName);
			async.allowSceneActivation = false;
		}
	}

    public void OnUpdate(float progress)
    {
        progressBar.sliderValue = progress;
		if(progress >= 1)
		{
			async.allowSceneActivation = true;
		}
    }
    
	/// <summary>
	/// Reveals the dots one by one, then hides them all, and starts again while the level loads. A
	/// duration of 2 with 4 dots gives 0.5 s per dot.
	/// </summary>
	IEnumerator pointAnimation()
	{
		float dotInterval = pointAnimationDuration / loadingPoint.Length;
		while (true)
		{
			for (int i = 0; i < loadingPoint.Length; i++) 
			{
				yield return new WaitForSeconds(dotInterval);
				loadingPoint[i].gameObject.SetActive(true);
			}
			for (int i = loadingPoint.Length -1; i >= 0; i--) 
			{
				loadingPoint[i].gameObject.SetActive(false);
			}
			yield return new WaitForSeconds(dotInterval);
		}
	}

	// Use this for initialization
	void Start () 
	{
		lastCheckRate = 0;
		foreach (UISprite s in loadingPoint) 
		{
			s.gameObject.SetActive(false);
		}
        loadAsync();
		StartCoroutine(pointAnimation());

        label.text = GameSetting.GetInstance().tips[UnityEngine.Random.Range(0, GameSetting.GetInstance().tips.Length)];
            

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(async != null)
		{
            // While activation is held, Unity's progress stops at 0.9. A new tween therefore
            // starts when progress changes below 0.9, or when isDone is seen before the bar has
            // reached 1.
            if (lastCheckRate != async.progress && lastCheckRate < 0.9f ||
                lastCheckRate < 1 && async.isDone)
            {
                lastCheckRate = async.progress;
                // Reaching 0.9 counts as complete, so the bar tweens to 1 and OnUpdate then
                // releases activation.
                if (async.isDone || lastCheckRate >= 0.9f)
                    lastCheckRate = 1;
                // The running tween is stopped and removed first, so only one ValueTo drives the
                // slider.
                iTween.Pause(this.gameObject);
                DestroyImmediate(GetComponent<iTween>());
                iTween.ValueTo(this.gameObject, iTween.Hash(
                    "from", progressBar.sliderValue,
                    "to", lastCheckRate,
                    "time", 0.8f,
                    "easetype", iTween.EaseType.easeOutQuad,
                    "onupdate", "OnUpdate"
                    ));
            }
		}
	}
}
