/// <summary>
/// Gives the ObjectAnimName base the object name "Shotgun" when constructed.
/// </summary>
public class ShotGunAnimName : ObjectAnimName
{
	public ShotGunAnimName()
	{
		SetObjName("Shotgun");
	}
}
