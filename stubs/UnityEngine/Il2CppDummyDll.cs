// Stands in for Il2CppDummyDll, the attributes an IL2CPP dumper writes on recovered code (addresses,
// field offsets, metadata tokens); they carry strings and do nothing.
using System;

namespace Il2CppDummyDll
{
    [AttributeUsage(AttributeTargets.All)]
    public class AddressAttribute : Attribute
    {
        public string RVA;
        public string Offset;
        public string VA;
    }

    [AttributeUsage(AttributeTargets.All)]
    public class FieldOffsetAttribute : Attribute
    {
        public string Offset;
    }

    [AttributeUsage(AttributeTargets.All)]
    public class TokenAttribute : Attribute
    {
        public string Token;
    }
}
