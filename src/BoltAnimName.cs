/// <summary>
/// Sets its animation object name to "bolt" through SetObjName.
/// </summary>
public class BoltAnimName : ObjectAnimName
{
	public BoltAnimName()
	{
		SetObjName("bolt");
	}
}
