/*
 * Tracks health for the protected NPC. Damage counts only while the StoryController on the player
 * object reports protect mode. Each hit sends a percent to the number sign and the remaining
 * fraction to that controller. Reaching zero starts the death coroutine, which notifies the player
 * object and destroys this one. Start must run before any damage, because it finds the controller
 * and records maxHp.
 */
using UnityEngine;
using System.Collections;

public class ProtectTarget : MonoBehaviour {
    public NumGroupSign numGroupSign;
	public float hp = 100;
    private float maxHp;

    private StoryController storyController;
    private void Start ()
    {
        // The player is found by this exact object name.
        storyController = GameObject.Find("!!!FPS Player Main").GetComponent<StoryController>();
	    // maxHp holds the starting hp, and every later fraction is measured against it.
	    maxHp = hp;
        storyController.OnNPCUpdateHp(hp / maxHp);
	}

    public void ApplyDamage(Damage d) {
        float damage = d.damage;
        if (storyController.isProtectMode)
        {
            if (hp > 0)
            {
                hp -= damage;
                // While alive the shown percent never drops below 1; for example, hp 0.5 of max 100
                // gives 0, shown as 1. The killing hit shows 0.
                int hpPercent = (int)((hp/ maxHp) * 100);
                if (hpPercent < 0)
                {
                    hpPercent = 0;
                }
                if (hpPercent == 0 && hp > 0)
                {
                    hpPercent = 1;
                }
                numGroupSign.setNum(hpPercent);
                if (hp <= 0)
                {
                    hp = 0;
                    StartCoroutine(die());
                }
            }
            else if(storyController.isProtectMode)
            {
                numGroupSign.setNum(0);
            }
            storyController.OnNPCUpdateHp(hp / maxHp);
        }
    }

	/// <summary>
	/// Left and right hits are handled the same as any other hit.
	/// </summary>
	public void ApplyDamageFromLeft(Damage d) {
		ApplyDamage (d);	
	}

	public void ApplyDamageFromRight(Damage d) {
		ApplyDamage (d);	
	}

	public virtual IEnumerator die () {
		// The tag is cleared before the one-frame wait, so tag lookups stop matching this object
		// before it is destroyed.
		this.gameObject.tag = "Untagged";
		yield return new WaitForSeconds (0);
		GameObject.Find("!!!FPS Player Main").SendMessage("OnNPCDie");
		Destroy (gameObject);
	}
	
	void Update () {
	}
}
