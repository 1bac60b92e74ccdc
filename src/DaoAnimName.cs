/// <summary>
/// Sets its animation object name to "dao" through SetObjName.
/// </summary>
public class DaoAnimName : ObjectAnimName
{
	public DaoAnimName()
	{
		SetObjName("dao");
	}
}
