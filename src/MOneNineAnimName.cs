/// <summary>
/// Animation names whose fire clip is looked up under "M1911".
/// </summary>
public class MOneNineAnimName : ObjectAnimName
{
	public MOneNineAnimName()
	{
		SetObjName("M1911");
	}
}
