/*
 * Pairs fixed parameter metadata with a mutable value that AlgoParameters sets, reads and
 * compares.
 */
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel
{
    public class Parameter
    {
        public Parameter(ParameterMetadata metadata, object value)
        {
            Value = value;
            Metadata = metadata;
        }

        public ParameterMetadata Metadata { get; }
        public object Value { get; set; }
    }
}
