/*
 * Turns raw bytes into an object of a target type chosen at runtime.
 */
namespace Mobile.Infrastructure.Blotter.Translators
{
    using System;

    public interface IProtoDeserializer
    {
        object Deserialize(byte[] bytes, Type targetType);
    }
}
