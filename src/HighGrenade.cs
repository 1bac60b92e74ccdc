using UnityEngine;

// The high grenade ("Prefabs/grenades_2"): a grenade with the high grenade's range.
public class HighGrenade : Grenade
{
	protected override void Start ()
	{
		base.Start();
		radius = (float)GameSetting.GetInstance().weaponConfiguration.highGrenade.range;
	}
}
