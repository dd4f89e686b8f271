using System;
using System.Collections.Generic;

namespace Mobile.CrossDomain.Metadata
{
    /// <summary>
    /// One parameter of an algo: the property it sets, its type, default and allowed range.
    /// </summary>
    [Serializable]
    public class ParameterMetadata : IParameterMetadata
    {
        public int Index { get; set; }

        public string FriendlyName { get; set; }

        public string Group { get; set; }

        public object DefaultValue { get; set; }

        public object MinValue { get; set; }

        public object MaxValue { get; set; }

        public double Step { get; set; }

        public string PropertyName { get; set; }

        public Type ValueType { get; set; }

        public IDictionary<long, string> EnumValues { get; set; }
    }
}
