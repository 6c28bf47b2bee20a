// Stand-in for Unity's ExecuteInEditMode: an editor-only mark (there is no edit mode here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
