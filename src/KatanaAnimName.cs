/// <summary>
/// Animation names whose fire clip is looked up under "Katana".
/// </summary>
public class KatanaAnimName : ObjectAnimName
{
	public KatanaAnimName()
	{
		SetObjName("Katana");
	}
}
