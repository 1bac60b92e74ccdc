// Stand-in for the Unity engine's ContextMenu: an inspector menu entry for a method (no effect here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string name) { menuItem = name; }
        public string menuItem { get; private set; }
    }
}
