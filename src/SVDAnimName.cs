/// <summary>
/// Gives the ObjectAnimName base the object name "SVD" when constructed.
/// </summary>
public class SVDAnimName : ObjectAnimName
{
	public SVDAnimName()
	{
		SetObjName("SVD");
	}
}
