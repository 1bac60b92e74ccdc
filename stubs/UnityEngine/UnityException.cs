// Stand-in for the Unity engine's UnityException: an error the engine throws (e.g. a child index out of bounds).
using System;

namespace UnityEngine
{
    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
