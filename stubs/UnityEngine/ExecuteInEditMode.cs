// Stand-in for the Unity engine's ExecuteInEditMode: marks scripts that also run in the editor (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
