/// <summary>
/// Animation names whose fire clip is looked up under "MP5".
/// </summary>
public class MPFiveAnimName : ObjectAnimName
{
	public MPFiveAnimName()
	{
		SetObjName("MP5");
	}
}
