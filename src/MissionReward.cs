/*
 * Holds the results of one mission run; the rank is worked out from success and lost HP.
 */
using UnityEngine;

public class MissionReward {
	public int wave;
	public bool isSuccess;
	public int exp;
	public Resource resource;
	public Resource endlessResource;
	public int time;
	public int kills;
	public int headshots;
	public int lostHP;
	public int headshotCash;
	public StaticMissionContent.Mission mission;
	public enum Rank{
		S,
		A,
		B,
		C,
		D
	}

	/// <summary>
	/// A failed run is always D. Otherwise lost HP of 0 or less gives S, up to 40 gives A, up to 80
	/// gives B, and anything more gives C. For example, 55 lost HP gives B.
	/// </summary>
	public Rank rank 
	{
		get
        {
            if (!isSuccess)
                return Rank.D;
            if (lostHP <= 0)
                return Rank.S;
            if (lostHP <= 40)
                return Rank.A;
            if (lostHP <= 80)
                return Rank.B;
            
            return Rank.C;
        }
	}
}
