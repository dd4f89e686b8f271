/*
 * Converts the total estimated net worth answer between its domain wrapper and
 * ProtoCIDPellaroTotalEstimatedNetWorth, in both directions.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface ITotalEstimatedNetWorthTranslator
    {
        ProtoCIDPellaroTotalEstimatedNetWorth ToProto(ITotalEstimatedNetWorth value);
        ITotalEstimatedNetWorth ToDomain(ProtoCIDPellaroTotalEstimatedNetWorth proto);
    }
}
