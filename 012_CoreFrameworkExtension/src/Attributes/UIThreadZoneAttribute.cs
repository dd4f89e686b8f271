/*
 * A marker attribute with no data, and with no AttributeUsage limiting where it can be applied.
 */
using System;

namespace Core.Framework.Extension.Attributes
{
    public class UIThreadZoneAttribute : Attribute
    {
    }
}
