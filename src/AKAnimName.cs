/// <summary>
/// Sets its animation object name to "AK47" through SetObjName.
/// </summary>
public class AKAnimName : ObjectAnimName
{
	public AKAnimName()
	{
		SetObjName("AK47");
	}
}
