/*
 * Builds a dictionary from each parameter's property name to its default value, taken from the
 * algo metadata's parameter list.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.CrossDomain.Metadata;

namespace Mobile.AlgoModel.Extensions {
    public static class AlgoMetadataExtensions {
        public static Dictionary<string, object> GetDefaultParameterValues(this AlgoMetadata metadata) {
            // ToDictionary throws on a repeated key, so every parameter in the metadata must have
            // a distinct PropertyName.
            return metadata.Parameters.ToDictionary(parameterMetadata => parameterMetadata.PropertyName,
                                                    parameterMetadata => parameterMetadata.DefaultValue);
        }
    }
}
