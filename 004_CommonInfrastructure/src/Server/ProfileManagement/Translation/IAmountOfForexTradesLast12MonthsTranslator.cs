/*
 * Converts the forex trade count for the last 12 months between its domain wrapper and the
 * protobuf type, in both directions.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IAmountOfForexTradesLast12MonthsTranslator
    {
        ProtoCIDPellaroAmountOfForexTradesLast12Months ToProto(IAmountOfForexTradesLast12Months forexExperienceInYears);
        IAmountOfForexTradesLast12Months ToDomain(ProtoCIDPellaroAmountOfForexTradesLast12Months forexExperienceInYears);
    }
}
