/*
 * Two-way mapping between the ElteFenExperienceInYears domain wrapper and its
 * ProtoCIDPellaroForexExperienceInYears protobuf counterpart, used when profile answers cross the
 * connection.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ElteFenExperienceInYearsTranslator
    {
        ProtoCIDPellaroForexExperienceInYears ToProto(ElteFenExperienceInYears domain);
        ElteFenExperienceInYears ToDomain(ProtoCIDPellaroForexExperienceInYears proto);
    }
}
