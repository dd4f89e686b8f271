/*
 * An internal marker attribute with no members; it tells something only by being applied.
 */
using System;

namespace dorlaTor.API
{
    class HideFromApiReferenceAttribute : Attribute
    {
    }
}
