// Stand-in for Unity's SerializeField: marks a private field that Instantiate copies as Unity serializes it.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
