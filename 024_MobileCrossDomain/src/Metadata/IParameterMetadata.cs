/*
 * Describes one algo parameter with settable index, names, default, bounds, step, value type, and
 * an optional group and enum values.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.CrossDomain.Metadata
{
    public interface IParameterMetadata
    {
        int Index { get; set; }
        
        string FriendlyName { get; set; }
        
        [CanBeNull]string Group { get; set; }
        
        object DefaultValue { get; set; }
        
        object MinValue { get; set; }

        object MaxValue { get; set; }

        /// <summary>
        /// Step is a double whatever type ValueType holds.
        /// </summary>
        double Step { get; set; }
        
        string PropertyName { get; set; }
        
        Type ValueType { get; set; }

        /// <summary>
        /// Maps long keys to display strings and may be null.
        /// </summary>
        [CanBeNull] IDictionary<long, string> EnumValues { get; set; }
    }
}
