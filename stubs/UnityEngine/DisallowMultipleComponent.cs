// Stand-in for Unity's DisallowMultipleComponent: AddComponent refuses a second component of this type on one object.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }
}
