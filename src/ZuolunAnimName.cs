/// <summary>
/// Gives the ObjectAnimName base the object name "zuolun" when constructed.
/// </summary>
public class ZuolunAnimName : ObjectAnimName
{
	public ZuolunAnimName()
	{
		SetObjName("zuolun");
	}
}
