/*
 * Declares the nullable annotation attribute the C# compiler finds by name, for frameworks lacking
 * one.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Event | AttributeTargets.Field | AttributeTargets.GenericParameter | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// One flag per type part: 0 oblivious, 1 not null, 2 nullable.
        /// </summary>
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte c)
        {
            NullableFlags = new[] { c };
        }

        public NullableAttribute(byte[] c)
        {
            NullableFlags = c;
        }
    }
}
