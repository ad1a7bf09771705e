using System;

namespace Foundation
{
    /// <summary>
    /// Linker hint: a type marked with AllMembers keeps all its members, which are only reached
    /// through reflection when rows are deserialized.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class PreserveAttribute : Attribute
    {
        public bool AllMembers;
    }
}
