/*
 * Serializes and then deserializes, in memory, a dictionary holding one DynamicVariantType with an
 * int and a string value. The result is discarded, so the only effect is that BinaryFormatter has
 * processed these types once.
 */
using Core.Mapper;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Mobile.Infrastructure.Application.Startup
{
    internal static class BinaryFormatterWarmUp
    {
        public static void WarmUp()
        {
            var memoryStream = new MemoryStream();

            var dynamicVariantType = new DynamicVariantType
            {
                ["int value"] = 12,
                ["string value"] = "some string"
            };

            var dictionary = new Dictionary<string, DynamicVariantType>
            {
                {"identity", dynamicVariantType},
            };

            var binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, dictionary);
            // Serialize leaves the stream position at the end, so without this rewind Deserialize
            // would have nothing to read.
            memoryStream.Seek(0, SeekOrigin.Begin);
            binaryFormatter.Deserialize(memoryStream);
        }
    }
}
