using System;

namespace dorlaTor.API
{
    /// <summary>
    /// Rights an algorithm asks for. Flags: a value holding FullAccess is reported as FullAccess
    /// alone. None is the default an attribute keeps when nothing is assigned.
    /// </summary>
    [Flags]
    public enum AccessRights
    {
        None = 0,
        FullAccess = 1
    }
}
