/*
 * Maps the financial instrument experience answer between IFinancialInstrumentExperience and
 * ProtoCIDPellaroFinancialInstrumentExperience, with one method for each direction of the round
 * trip.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IFinancialInstrumentExperienceTranslator
    {
        ProtoCIDPellaroFinancialInstrumentExperience ToProto(IFinancialInstrumentExperience domain);
        IFinancialInstrumentExperience ToDomain(ProtoCIDPellaroFinancialInstrumentExperience proto);
    }
}
