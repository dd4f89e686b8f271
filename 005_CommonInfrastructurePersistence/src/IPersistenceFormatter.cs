/*
 * Declares a contract that writes a string-keyed map of DynamicVariantType values to a stream and
 * reads one back.
 */
using System.Collections.Generic;
using System.IO;
using Core.Mapper;

namespace Common.Infrastructure.Persistence {
    public interface IPersistenceFormatter {
        void Serialize(Dictionary<string, DynamicVariantType> storage, Stream memoryStream);
        Dictionary<string, DynamicVariantType> Deserialize(Stream stream);
    }
}
