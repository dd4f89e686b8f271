/*
 * Declares the nullable context attribute the C# compiler finds by name.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Delegate | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        /// <summary>
        /// Default nullability (0 oblivious, 1 not null, 2 nullable) for members without their own
        /// NullableAttribute.
        /// </summary>
        public readonly byte Flag;

        public NullableContextAttribute(byte c)
        {
            Flag = c;
        }
    }
}
