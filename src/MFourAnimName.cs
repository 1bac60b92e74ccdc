/// <summary>
/// Animation names whose fire clip is looked up under "M4".
/// </summary>
public class MFourAnimName : ObjectAnimName
{
	public MFourAnimName()
	{
		SetObjName("M4");
	}
}
