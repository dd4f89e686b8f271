/*
 * Maps the annual income answer to its protobuf form and back, one method per direction.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IAnnualIncomeTranslator
    {
        ProtoCIDPellaroAnnualIncome ToProto(IAnnualIncome value);
        IAnnualIncome ToDomain(ProtoCIDPellaroAnnualIncome proto);
    }
}
