/*
 * Serializes a value to a JSON string and deserializes a string back to type T.
 */
namespace Common.Domain.JsonSerialization
{
    public interface IJsonSerializationService
    {
        string Serialize<T>(T content);

        T Deserialize<T>(string serializedContent);
    }
}
