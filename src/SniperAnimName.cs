/// <summary>
/// Sets its fire clip name at construction by looking up "Sniper" in ObjectAnimNameMgr.
/// </summary>
public class SniperAnimName : ObjectAnimName
{
	public SniperAnimName()
	{
		SetObjName("Sniper");
	}
}
