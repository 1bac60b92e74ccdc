using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The story of a mission, on the story prefab: StoryController enables it once mission and
// storyController are set. It places the player, starts its SZEvent children, brings the zombies
// of zombieTypes ("Zombies/<type>") at spawnPoints, counts, and ends the mission once.
public class SFSM_Sniper_Zombie : MonoBehaviour
{
	// KillAll: no time limit, the time counts up; TimeLimit: the goal must be met within timeLimit.
	public enum StoryType
	{
		KillAll,
		TimeLimit
	}

	// The goal: Normal kills totalZombieNum zombies, Boss kills the boss, Protect keeps the NPC alive for timeLimit.
	public enum StoryEnemyType
	{
		Normal,
		Boss,
		Protect
	}

	public StaticMissionContent.Mission mission;
	public StoryController storyController;
	public StoryType storyType;
	public StoryEnemyType storyEnemyType;
	public string[] zombieTypes;
	public Transform[] spawnPoints;
	public Vector3 initPlayerPosition;
	public Vector3 initLookAtTargetPosition;
	public int totalZombieNum = 10;
	public int maxZombieNum = 5;
	public float spawnInterval = 2f;
	public float timeLimit = 60f;
	public float resultDelay = 3f;

	public bool isOver;
	public int killZombieNum;
	public int totalShotsNum;
	public int headShotsNum;
	public int cashRewards;
	public int headshotCash;

	private PlayerPropsManager playerPropsManager;
	private float playTime;
	private float lastSpawnTime = -100f;
	private int spawnedNum;
	private List<ZombieAI> bosses = new List<ZombieAI>();
	private int killStreak;
	private float lastKillTime = -100f;

	void Start ()
	{
		GameObject player = GameObject.Find("!!!FPS Player Main");
		playerPropsManager = player.GetComponent<PlayerPropsManager>();
		if (storyEnemyType == StoryEnemyType.Protect)
		{
			// The zombies go for the protected NPC, found by its tag.
			playerPropsManager.enemyTag = GetComponentInChildren<ProtectTarget>().tag;
		}
		player.transform.position = initPlayerPosition;
		GameObject.Find("LookAtTarget").transform.position = initLookAtTargetPosition;
		foreach (SZEvent e in GetComponentsInChildren<SZEvent>())
		{
			e.mission = mission;
			e.activeSZEvent();
		}
		storyController.OnUpdateKillNum(0, totalZombieNum);
		playerPropsManager.showMissionWords(new string[] { WordManager.Trim(mission.missionDescription) });
	}

	void Update ()
	{
		if (isOver)
		{
			return;
		}
		playTime += Time.deltaTime;
		storyController.OnUpdateTime(storyType == StoryType.TimeLimit ? Mathf.Max(0f, timeLimit - playTime) : playTime);
		if (spawnedNum < totalZombieNum && spawnedNum - killZombieNum < maxZombieNum && Time.time - lastSpawnTime >= spawnInterval)
		{
			spawnZombie();
		}
		if (isGoalMet())
		{
			finish(true);
		}
		else if (storyType == StoryType.TimeLimit && playTime >= timeLimit)
		{
			finish(false);
		}
	}

	bool isGoalMet()
	{
		if (storyEnemyType == StoryEnemyType.Boss)
		{
			return bosses.Count > 0 && bosses.TrueForAll(b => b == null || !b.isLive);
		}
		if (storyEnemyType == StoryEnemyType.Protect)
		{
			return playTime >= timeLimit;
		}
		return killZombieNum >= totalZombieNum;
	}

	void spawnZombie()
	{
		Transform point = spawnPoints[spawnedNum % spawnPoints.Length];
		GameObject go = (GameObject)Instantiate(Resources.Load("Zombies/" + zombieTypes[spawnedNum % zombieTypes.Length]), point.position, point.rotation);
		ZombieAI zombie = go.GetComponent<ZombieAI>();
		// hp_rate is a percentage (100 keeps the zombie's hp); attack_Rate a factor.
		zombie.hp *= (float)mission.hp_rate / 100f;
		zombie.attackPoint *= (float)mission.attack_Rate;
		if (zombie is BossAI)
		{
			bosses.Add(zombie);
		}
		spawnedNum++;
		lastSpawnTime = Time.time;
	}

	public void addShot()
	{
		totalShotsNum++;
	}

	public void addHeadShot(int gold)
	{
		headShotsNum++;
		headshotCash += gold;
		GameSetting.GetInstance().playerConfiguration.shootHeadCount++;
		GameSetting.GetInstance().dailyTaskController.addTaskRecord(DailyTaskController.Type.HEADSHOT);
	}

	public void addKills()
	{
		killZombieNum++;
		GameSetting.GetInstance().playerConfiguration.killZombieCount++;
		GameSetting.GetInstance().dailyTaskController.addTaskRecord(DailyTaskController.Type.KILL_ZOMBIE);
		// Kills less than 3 s apart make a streak.
		killStreak = Time.time - lastKillTime < 3f ? killStreak + 1 : 1;
		lastKillTime = Time.time;
		storyController.updateKillStreak(killStreak);
		storyController.OnUpdateKillNum(killZombieNum, totalZombieNum);
	}

	public void addCash(int cash)
	{
		cashRewards += (int)(cash * mission.zombieCashRate * storyController.goldRate());
	}

	public void OnMissionFailed()
	{
		finish(false);
	}

	void finish(bool isSuccess)
	{
		if (isOver)
		{
			return;
		}
		isOver = true;
		if (isSuccess)
		{
			playerPropsManager.ShowSuccessEffect();
		}
		else
		{
			playerPropsManager.ShowFailEffect();
		}
		playerPropsManager.OnGameExit();
		// The kill and headshot cash is the player's now; the results level adds only the mission's reward.
		GameSetting.GetInstance().addCash(cashRewards + headshotCash);
		GameSetting.GetInstance().save();
		MissionReward reward = new MissionReward();
		reward.isSuccess = isSuccess;
		reward.time = (int)playTime;
		reward.kills = killZombieNum;
		reward.headshots = headShotsNum;
		reward.lostHP = playerPropsManager.getDamageReceiveRate();
		reward.resource = new Resource(0, cashRewards);
		reward.headshotCash = headshotCash;
		reward.mission = mission;
		LevelController.GetInstance().transmitObject = reward;
		StartCoroutine(showResult());
	}

	IEnumerator showResult()
	{
		yield return new WaitForSeconds(resultDelay);
		LevelController.GetInstance().loadLevel("Score");
	}
}
