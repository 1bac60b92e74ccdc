/*
 * Fills the score labels once in Start from the linked SFSM_Sniper_Zombie, taking the level from
 * the player configuration. If no zombie component is linked, every label is left as it is.
 */
using UnityEngine;

public class ScoreViewController : MonoBehaviour {

	// Use this for initialization

    public UILabel killLabel;
    public UILabel headShotsLabel;
    public UILabel cashRewardsLabel;
    public UILabel levelLabel;

    public UILabel judgeLabel;

    public SFSM_Sniper_Zombie mSFSM_Sniper_Zombie;
	void Start () {
	
        if (mSFSM_Sniper_Zombie != null)
        {
            killLabel.text = mSFSM_Sniper_Zombie.killZombieNum.ToString();
            if (mSFSM_Sniper_Zombie.totalShotsNum > 0)
            {
                // The headshot figure is a percentage of the shots fired, so 7 headshots from 10
                // shots shows "70%". With no shots the label shows "0" without a percent sign.
                headShotsLabel.text = (100 * mSFSM_Sniper_Zombie.headShotsNum / (mSFSM_Sniper_Zombie.totalShotsNum)).ToString() + "%";
            }
            else
            {
                headShotsLabel.text = "0";
            }

            

            cashRewardsLabel.text = mSFSM_Sniper_Zombie.cashRewards.ToString();
            levelLabel.text = GameSetting.GetInstance().playerConfiguration.GetLevel().ToString();

        }

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
