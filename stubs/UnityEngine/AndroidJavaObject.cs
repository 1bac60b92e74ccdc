// Stand-in for the Unity engine's AndroidJavaObject (a Java object on Android): calls do nothing.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) { }
    }
}
