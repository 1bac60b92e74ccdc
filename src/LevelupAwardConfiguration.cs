using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reads the "levelupAward" text resource as a tab-separated table. The first line is skipped as a
/// header, and each later row with at least four columns becomes one award, in file order.
/// </summary>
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
		TextAsset t = Resources.Load(fileName,typeof(TextAsset)) as TextAsset;
		string[] lineArray = t.text.Split("\n"[0]);
		Debug.Log("lineArray:" + lineArray.Length);
		// Needs more than two lines; otherwise levelupAwards stays null.
		if(lineArray.Length > 2)
		{
			List<LevelupAward> list = new List<LevelupAward>();
			for(int i = 1; i < lineArray.Length;i++)
			{
				string line = lineArray[i];
				string[] charArray = lineArray[i].Split("\t"[0]);
				// Rows with fewer than four columns, such as a trailing blank line, are skipped. A
				// non-numeric count, cash or gold throws from int.Parse.
				if(charArray.Length >= 4)
				{
					int j = 0;
					string itemId = charArray[j++];
					int itemNum = int.Parse(charArray[j++]);
					int cash = int.Parse(charArray[j++]);
					int gold = int.Parse(charArray[j++]);
                    LevelupAward la = new LevelupAward()
                    {
                        item = GameSetting.GetInstance().GetItemWithId(itemId),
                        itemNum = itemNum,
                        cash = cash,
                        gold = gold
                    };
                    list.Add(la);
				}
			}
            levelupAwards = list.ToArray();
		}
	}
}
