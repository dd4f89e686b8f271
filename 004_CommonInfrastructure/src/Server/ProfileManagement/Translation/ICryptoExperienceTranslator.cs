/*
 * Two-way mapping of the crypto experience answer between its domain wrapper and
 * ProtoCIDPellaroCryptoExperience.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ICryptoExperienceTranslator
    {
        ProtoCIDPellaroCryptoExperience ToProto(ICryptoExperience domain);
        ICryptoExperience ToDomain(ProtoCIDPellaroCryptoExperience proto);
    }
}
