using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    /// <summary>
    /// Converts the relevant education questionnaire answer between its wire message and domain
    /// form, both ways.
    /// </summary>
    public interface IRelevantEducationQuestionTranslator
    {
        ProtoCIDPellaroKycRelevantEducationQuestion ToProto(IRelevantEducationQuestion relevantEducationQuestion);
        IRelevantEducationQuestion ToDomain(ProtoCIDPellaroKycRelevantEducationQuestion protoCidPellaroKycRelevantEducationQuestion);
    }
}
