/// <summary>
/// Sets its animation object name to "electricSaw" through SetObjName.
/// </summary>
public class ElecSawAnimName : ObjectAnimName
{
	public ElecSawAnimName()
	{
		SetObjName("electricSaw");
	}
}
