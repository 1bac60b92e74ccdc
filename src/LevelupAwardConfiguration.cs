/*
 * Loads the level-up award table from the tab-separated text resource "levelupAward", skipping the
 * first line as a header, and turns each row into a LevelupAward that holds a shop item, its
 * count, cash and gold.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelupAwardConfiguration 
{
    public class LevelupAward
    {
        public WeaponConfiguration.ShopItem item;
        public int itemNum;
        public int cash;
        public int gold;
    }
    public LevelupAwardConfiguration.LevelupAward[] levelupAwards;

	private string fileName = "levelupAward";
	public LevelupAwardConfiguration()
	{
		TextAsset asset = Resources.Load(fileName,typeof(TextAsset)) as TextAsset;
		string[] lineArray = asset.text.Split("\n"[0]);
		Debug.Log("lineArray:" + lineArray.Length);
		// The table is parsed only when the text has at least three lines; otherwise levelupAwards
		// stays null.
		if(lineArray.Length > 2)
		{
			List<LevelupAward> awards = new List<LevelupAward>();
			for(int i = 1; i < lineArray.Length;i++)
			{
				string[] columns = lineArray[i].Split("\t"[0]);
				// A blank trailing line splits into one column and is skipped here. The columns
				// run in the order item id, item count, cash, gold.
				if(columns.Length >= 4)
				{
					int j = 0;
					string itemId = columns[j++];
					int itemNum = int.Parse(columns[j++]);
					int cash = int.Parse(columns[j++]);
					int gold = int.Parse(columns[j++]);
                    LevelupAward award = new LevelupAward()
                    {
                        item = GameSetting.GetInstance().GetItemWithId(itemId),
                        itemNum = itemNum,
                        cash = cash,
                        gold = gold
                    };
                    awards.Add(award);
				}
			}
            levelupAwards = awards.ToArray();
		}
	}
}
