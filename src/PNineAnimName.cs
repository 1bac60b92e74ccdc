/// <summary>
/// Animation names whose fire clip is looked up under "P90".
/// </summary>
public class PNineAnimName : ObjectAnimName
{
	public PNineAnimName()
	{
		SetObjName("P90");
	}
}
