using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    /// <summary>
    /// Converts the marital status questionnaire answer between its wire message and domain form.
    /// </summary>
    public interface IMaritalStatusQuestionTranslator
    {
        ProtoCIDPellaroKycMaritalStatusQuestion ToProto(IMaritalStatusQuestion maritalStatusQuestion);
        IMaritalStatusQuestion ToDomain(ProtoCIDPellaroKycMaritalStatusQuestion maritalStatusQuestion);
    }
}
