// Stand-in for Unity's HideInInspector: an editor-only mark, kept for the code that uses it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }
}
