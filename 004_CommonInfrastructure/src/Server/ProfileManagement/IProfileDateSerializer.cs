/*
 * Serializes a UTC DateTime to a string. TryDeserialize returns a nullable DateTime.
 */
namespace Common.Infrastructure.Server.ProfileManagement
{
    using System;

    public interface IProfileDateSerializer
    {
        DateTime? TryDeserialize(string protoDateTime);
        
        string Serialize(DateTime utcDateTime);
    }
}
