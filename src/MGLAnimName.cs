/// <summary>
/// Animation names whose fire clip is looked up under "MGL_140".
/// </summary>
public class MGLAnimName : ObjectAnimName
{
	public MGLAnimName()
	{
		SetObjName("MGL_140");
	}
}
