// No fire clip in ObjectAnimNameMgr's table.
public class UnArmedAnimName : ObjectAnimName
{
}
