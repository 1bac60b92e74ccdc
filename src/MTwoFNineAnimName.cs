/// <summary>
/// Animation names whose fire clip is looked up under "M249".
/// </summary>
public class MTwoFNineAnimName : ObjectAnimName
{
	public MTwoFNineAnimName()
	{
		SetObjName("M249");
	}
}
