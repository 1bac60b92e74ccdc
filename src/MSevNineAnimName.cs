/// <summary>
/// Animation names whose fire clip is looked up under "M79".
/// </summary>
public class MSevNineAnimName : ObjectAnimName
{
	public MSevNineAnimName()
	{
		SetObjName("M79");
	}
}
