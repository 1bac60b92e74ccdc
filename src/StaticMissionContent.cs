/*
 * Loads mission rows from a tab-separated text resource into an array of Mission objects, each
 * holding the shared GameSetting. Only the constructor that takes a GameSetting does any loading;
 * the parameterless one leaves missions null. Once the player's completed mission count reaches
 * 145, Mission's attack and HP getters ignore the stored values. The experience and cash getters
 * do the same once the count passes 145. Past those points the values are fixed or scale with the
 * count.
 */
using Mono.Xml;
using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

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

        // Rows are split on newline, and the loop below starts at 1 so the first row is skipped as
        // a header.
        string[] lines = content.text.Split(new char[] {'\n'});
		Debug.Log("lineArray:" + lines.Length);
        // With two or fewer lines, missions stays null rather than becoming an empty array.
        if (lines.Length > 2)
        {
			List<Mission> missionList = new List<Mission>();
            for (int i = 1; i < lines.Length; ++i)
            {
                string[] fields = lines[i].Split(new char[] { '\t' });
				// Rows with fewer than ten fields are skipped, such as a trailing blank line,
				// which splits into a single field.
				if (fields.Length < 10)
					continue;
                Mission mission = new Mission(gameSetting);
                // j walks the columns in file order, so reordering these assignments shifts every
                // later column.
                int j = 0;
                mission.scen = fields[j++];
                mission.story = fields[j++];
                mission.difficulty = int.Parse(fields[j++]);
                mission.missionName = fields[j++];
                mission.missionDescription = fields[j++];
                mission.type = fields[j++];
                mission.recommendWeapon = fields[j++];
                mission.scenShortcut = fields[j++];
                mission.attack_Rate = double.Parse(fields[j++]);
                mission.hp_rate = double.Parse(fields[j++]);
                mission.zombieCashRate = double.Parse(fields[j++]);
                mission.cash = int.Parse(fields[j++]);
				mission.gold = int.Parse(fields[j++]);
				mission.reward_item_id = fields[j++];
				mission.reward_item_num = int.Parse(fields[j++]);
				mission.exp = int.Parse(fields[j++]);
				missionList.Add(mission);
            }
            missions = missionList.ToArray();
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
				// From 145 completed missions, the stored rate is replaced by a fixed 2.5.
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
				// Example: at 150 completed missions this returns (150 - 145) * 5 + 150 = 175.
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
				// Uses > rather than >=, so at exactly 145 the stored value is still returned; at
				// 150 this gives 150 * 3 = 450.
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
				// Example: at 150 completed missions this returns 150 * 100 + 200 = 15200.
				if (gameSetting.playerConfiguration.completeMissionsCount > 145)
				{
					return gameSetting.playerConfiguration.completeMissionsCount * 100 + 200;
				}
				return _cash;
            }
        }

		public Mission()
		{
			
		}

		public Mission(GameSetting gameSetting)
		{
			// The count-based getters read through this reference, so each call sees the current
			// completed count.
			this.gameSetting = gameSetting;
		}
    }

}
