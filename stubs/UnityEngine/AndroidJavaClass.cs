// Stand-in for the Unity engine's AndroidJavaClass (a Java class on Android): calls do nothing.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
    }
}
