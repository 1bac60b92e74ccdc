// The animation clip names of a weapon model (ObjectAnimNameMgr.CreateObjectAnim); "Fire" by default.
public class ObjectAnimName
{
	protected string fire = "Fire";

	protected void SetObjName(string objName)
	{
		fire = ObjectAnimNameMgr.GetInstance().GetAnimName(objName, "Fire");
	}

	public string GetFire()
	{
		return fire;
	}
}
