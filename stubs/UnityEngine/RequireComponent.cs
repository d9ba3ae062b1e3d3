// Stand-in for the Unity engine (not Unity): marks the component a script needs beside it.
using System;

namespace UnityEngine
{
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
