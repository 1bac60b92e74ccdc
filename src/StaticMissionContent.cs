using Mono.Xml;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Mission table read from a tab-separated text resource; the first line is a header and is
/// skipped.
/// </summary>
public class StaticMissionContent
{
    private string fileName = GameSetting.RES_TEXT_ZOMBIE_MISSION;

    public StaticMissionContent.Mission[] missions;

	private GameSetting gameSetting;

    public StaticMissionContent()
    {
        
    }

	public StaticMissionContent(GameSetting gameSetting)
	{
		this.gameSetting = gameSetting;
		TextAsset content = (Resources.Load(fileName, typeof(TextAsset)) as TextAsset);

        string[] lineArray = content.text.Split(new char[] {'\n'});
		Debug.Log("lineArray:" + lineArray.Length);
        // With two or fewer lines, missions stays null.
        if (lineArray.Length > 2)
        {
			List<Mission> missionArray = new List<Mission>();
            for (int i = 1; i < lineArray.Length; ++i)
            {
                var text = lineArray[i];
                string[] detailArray = text.Split(new char[] { '\t' });
				// Rows with fewer than 10 fields are skipped. Kept rows are read as 16 columns in
				// this fixed order.
				if (detailArray.Length < 10)
					continue;
                // Each mission needs gameSetting because its scaled getters read
                // completeMissionsCount.
                Mission mission = new Mission(gameSetting);
                int j = 0;
                mission.scen = detailArray[j++];
                mission.story = detailArray[j++];
                // int.Parse and double.Parse throw on a non-numeric cell, which aborts the whole
                // load.
                mission.difficulty = int.Parse(detailArray[j++]);
                mission.missionName = detailArray[j++];
                mission.missionDescription = detailArray[j++];
                mission.type = detailArray[j++];
                mission.recommendWeapon = detailArray[j++];
                mission.scenShortcut = detailArray[j++];
                mission.attack_Rate = double.Parse(detailArray[j++]);
                mission.hp_rate = double.Parse(detailArray[j++]);
                mission.zombieCashRate = double.Parse(detailArray[j++]);
                mission.cash = int.Parse(detailArray[j++]);
				mission.gold = int.Parse(detailArray[j++]);
				mission.reward_item_id = detailArray[j++];
				mission.reward_item_num = int.Parse(detailArray[j++]);
				mission.exp = int.Parse(detailArray[j++]);
				missionArray.Add(mission);
            }
            missions = missionArray.ToArray();
        }
    }

    public class Mission
    {
        public string scen;
        public string story;
        public int difficulty;
        public string missionName;
        public string missionDescription;
        public string type;
        public string recommendWeapon;
        public string scenShortcut;
        private double _attack_Rate;
        private double _hp_rate;
        public double zombieCashRate;
		public int gold;
		public string reward_item_id;
		public int reward_item_num;
        private int _exp;
        private int _cash;
		private GameSetting gameSetting;

        public double attack_Rate
        {
            set 
            {
                _attack_Rate = value;
            }
            get
            {
				// From 145 completed missions on, the attack rate is fixed at 2.5 whatever the
				// table says.
				if (gameSetting.playerConfiguration.completeMissionsCount >= 145)
					return 2.5;
                return _attack_Rate;
            }
        }

        public double hp_rate
        {
            set 
            {
                _hp_rate = value;
            }
            get
            {
				// For example, 145 completed missions give an hp_rate of 150, and 150 give (150 -
				// 145) * 5 + 150 = 175.
				if (gameSetting.playerConfiguration.completeMissionsCount >= 145)
					return (gameSetting.playerConfiguration.completeMissionsCount - 145) * 5 + 150;
                return _hp_rate;
            }
        }

        public int exp
        {
            set 
            {
                _exp = value;
            }
            get
            {
				// The threshold here is above 145, not 145 or more. For example, 150 completed
				// missions give an exp of 450.
				if (gameSetting.playerConfiguration.completeMissionsCount > 145)
				{
					return gameSetting.playerConfiguration.completeMissionsCount * 3;
				}
				return _exp;
            }
        }

        public int cash
        {
            set 
            {
                _cash = value;
            }
            get
            {
				// For example, 150 completed missions give a cash of 150 * 100 + 200 = 15200.
				if (gameSetting.playerConfiguration.completeMissionsCount > 145)
				{
					return gameSetting.playerConfiguration.completeMissionsCount * 100 + 200;
				}
				return _cash;
            }
        }

		/// <summary>
		/// Leaves gameSetting unset, yet the four scaled getters read it.
		/// </summary>
		public Mission()
		{
			
		}

		public Mission(GameSetting gameSetting)
		{
			this.gameSetting = gameSetting;
		}
    }

}
