// No fire clip in ObjectAnimNameMgr's table.
public class CameraAnimName : ObjectAnimName
{
}
