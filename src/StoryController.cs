/*
 * Connects the scene's sniper story state machine to the UI and to saved player data. When a level
 * loads, it takes LevelController.nextMission and finds or instantiates the matching story object.
 * It then hands that object the mission and this controller. One second later it records which
 * zombie types the player has now met and shows a notice for new ones. The remaining methods relay
 * kill, time and HP updates to SnipUIManager, and forward shots, headshots and failures to the
 * current story object by SendMessage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoryController : MonoBehaviour, IStoryController
{
    public SnipUIManager snipUIManager;

	private WeaponConfiguration.Glove glove;
	
	public void addKillStreakGold(int gold)
    {
		
    }

    public void addHeadShot(int gold)
    {
        // Headshot gold is scaled only while a story is running. For example, 10 gold at
        // zombieCashRate 1.5 becomes 15, with fractions truncated, and the UI shows the scaled
        // value.
        double rate = 1;
        if(currentStoryGameObject != null)
        {
            rate = mission.zombieCashRate;
            gold = (int)(gold * rate);
            currentStoryGameObject.SendMessage("addHeadShot", gold);
        }
        snipUIManager.ShowHeadShot(gold);
    }

    public void addShot()
    {
        if (currentStoryGameObject != null)
        {
            currentStoryGameObject.SendMessage("addShot");
        }
    }

    public void OnPlayerDie()
    {
        if(currentStoryGameObject != null)
        {
            currentStoryGameObject.SendMessage("OnMissionFailed");
        }
    }

    public void OnNPCDie()
    {
        currentStoryGameObject.SendMessage("OnMissionFailed");
    }

    public GameObject currentStoryGameObject { get; set; }

    // Use this for initialization
    void Start()
    {
        Debug.Log("StoryController start");
        // Gives the UI manager a reference back to this controller.
        snipUIManager.storyController = this;
		// The equipped glove is looked up once here and later read by goldRate.
		glove = GameSetting.GetInstance().gloveWithId(GameSetting.GetInstance().playerConfiguration.glove.itemId);
    }
    // Update is called once per frame
    void Update()
    {

    }

    public bool isOver
    {
        get 
        {
            if (currentStoryGameObject == null)
                return false;
            // Delegates to the story state machine; returns false before any story has started.
            return currentStoryGameObject.GetComponent<SFSM_Sniper_Zombie>().isOver;
        }
    }

    private StaticMissionContent.Mission mission;
    public string currentStoryName;

    void OnLevelWasLoaded()
    {
        // A null nextMission starts no story and skips the zombie type check.
        mission = LevelController.nextMission;

        if (mission != null)
        {
            Debug.Log("StoryController Get storyName:" + mission.story);
            // An existing story object in the scene is reused; otherwise the prefab is loaded from
            // Resources under Story/ by the story name.
            GameObject storyObject = GameObject.Find(mission.story);
            if (storyObject == null)
                storyObject = Instantiate(Resources.Load("Story/" +
                    mission.story)) as GameObject;
            // Renaming drops the (Clone) suffix that Instantiate adds, so a later Find by the
            // story name locates this object.
            storyObject.name = mission.story;

            SFSM_Sniper_Zombie sm = storyObject.GetComponent<SFSM_Sniper_Zombie>();
            startStory(sm, mission);

            // The zombie type check runs one second after the story starts.
            StartCoroutine(checkMeetZombiesDelay(sm));
        }
    }

    public void updateKillStreak(int killStreak)
    {
        snipUIManager.OnUpdateKillStreak(killStreak);
    }

    public void OnUpdateKillNum(int kills, int total)
    {
        if (snipUIManager != null)
        {
            snipUIManager.OnUpdateKillNum(kills, total);
        }
    }

    public void OnUpdateTime(float time)
    {
        if (snipUIManager != null)
        {
            snipUIManager.OnUpdateTime(time);
        }
    }

    public bool isProtectMode = false;

    /// <summary>
    /// Written only by OnNPCUpdateHp and read through protectTargetHpRate.
    /// </summary>
    private float _protectTargetHpRate = 0;

    public float protectTargetHpRate
    {
        get 
        {
            return _protectTargetHpRate;
        }
    }

    /// <summary>
    /// Restarts the current mission's story object the same way as a level load, but without the
    /// zombie type check.
    /// </summary>
    public void continueMission()
    {
        if (mission != null)
        {
            GameObject storyObject = GameObject.Find(mission.story);
            if (storyObject == null)
                storyObject = Instantiate(Resources.Load("Story/" +
                    mission.story)) as GameObject;
            storyObject.name = mission.story;
            SFSM_Sniper_Zombie sm = storyObject.GetComponent<SFSM_Sniper_Zombie>();
            startStory(sm, mission);
        }
    }

    private void startStory(SFSM_Sniper_Zombie sm, StaticMissionContent.Mission mission)
    {

        sm.storyController = this;
        sm.mission = mission;
        sm.enabled = true;
        // Protect mode follows the story's enemy type and is reset for every other type.
        if (sm.storyEnemyType == SFSM_Sniper_Zombie.StoryEnemyType.Protect)
            isProtectMode = true;
        else
            isProtectMode = false;
        snipUIManager.setStoryType(sm.storyType, sm.storyEnemyType);
        currentStoryName = mission.story;

        // Set last; the null checks in the relay methods treat a story as running from here on.
        this.currentStoryGameObject = sm.gameObject;
    }
    
    private bool checkMeetZombies(SFSM_Sniper_Zombie sm)
    {
        string[] alreadyMeetTypes = GameSetting.GetInstance().playerConfiguration.meetZombieTypes;
        // Cloned so that stripping Run from names does not alter the state machine's own array.
        string[] storyZombieTypes = (string[])sm.zombieTypes.Clone();
        for(int i=0; i<storyZombieTypes.Length;++i)
        {
            if(storyZombieTypes[i].Contains("Run"))
            {
                string type = storyZombieTypes[i];
                // Removes only the first Run, so XRun becomes X and both variants count as one
                // type.
                storyZombieTypes[i] = type.Remove(type.IndexOf("Run"), 3);
            }
        }
        List<string> uniqueTypes = new List<string>();
        for (int i = 0; i < storyZombieTypes.Length; ++i)
        {
            if (!uniqueTypes.Contains(storyZombieTypes[i]))
            {
                uniqueTypes.Add(storyZombieTypes[i]);
            }
        }
        storyZombieTypes = uniqueTypes.ToArray();
        List<string> newZombieTypes = new List<string>();
        Dictionary<string, bool> newZombieTypesDictionary = new Dictionary<string, bool>();   
        // On the first check, every story type is saved as met and no notice is shown.
        if (alreadyMeetTypes == null || alreadyMeetTypes.Length <= 0)
        {
            //定义原来没有遇到怪物类型
            alreadyMeetTypes = storyZombieTypes;
            GameSetting.GetInstance().playerConfiguration.meetZombieTypes = alreadyMeetTypes;
            GameSetting.GetInstance().save();
            return true;
        }
        else//说明存在遇到过的怪物类型
        {
            for (int i = 0; i < storyZombieTypes.Length; ++i)
            {
                bool isContain = false;
                // The dictionary collects both story and saved types as keys, giving the merged
                // set without duplicates.
                newZombieTypesDictionary[storyZombieTypes[i]] = true;
                for (int j = 0; j < alreadyMeetTypes.Length; ++j)
                {
                    if (storyZombieTypes[i] == alreadyMeetTypes[j])
                    {
                        isContain = true;
                    }
                }
                if (!isContain)
                {
                    newZombieTypes.Add(storyZombieTypes[i]);
                }
            }
        }

        for (int i = 0; i < alreadyMeetTypes.Length; ++i)
        {
            newZombieTypesDictionary[alreadyMeetTypes[i]] = true;
        }

        int index = 0;
        string[] newAlreadyMeetTypes = new string[newZombieTypesDictionary.Count];
        // Dictionary key order is not guaranteed, so the saved order may differ from the previous
        // one.
        foreach(string key in newZombieTypesDictionary.Keys)
        {
            newAlreadyMeetTypes[index++] = key;
        }

        GameSetting.GetInstance().playerConfiguration.meetZombieTypes = newAlreadyMeetTypes;
        GameSetting.GetInstance().save();
        // Example: with saved types {A} and story types {A, B}, {A, B} is saved and B is shown,
        // unless the story name starts with Tutorials.
        if (newZombieTypes.Count > 0 &&
            !currentStoryName.StartsWith("Tutorials"))//遇到了新怪物类型
        {
            Debug.Log("new Zombies:" + newZombieTypes);
            snipUIManager.ShowNewZombieTypeController(newZombieTypes.ToArray());
            return false;
        }
        else
            return true;
    }

    private IEnumerator checkMeetZombiesDelay(SFSM_Sniper_Zombie sm)
    {
        yield return new WaitForSeconds(1);
        checkMeetZombies(sm);          
    }

    public void OnUpdateHp(float rate)
    {
        snipUIManager.OnUpdateHp(rate, -1);
    }

	public void OnNPCUpdateHp(float rate)
	{
		snipUIManager.OnUpdateHp (rate, -1);
		_protectTargetHpRate = rate;
	}

	public float goldRate()
	{
		// Without a glove, gold is unscaled; otherwise increaseCash is added to 1, so 0.2 gives
		// 1.2.
		if (glove == null) 
		{
			return 1;
		} 
		else 
		{
			return (float)glove.increaseCash + 1;
		}
	}
}
