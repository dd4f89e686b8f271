/*
 * Translates the maximum volume answer between its domain wrapper and
 * ProtoCIDPellaroKycMaximumVolumeQuestion, so callers can switch representation without touching
 * protobuf types.
 */
using Common.Domain.ProfileManagement.EnumWrappers;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.ProfileManagement.Translation
{
    public interface IMaximumVolumeQuestionTranslator
    {
        ProtoCIDPellaroKycMaximumVolumeQuestion ToProto(IMaximumVolumeQuestion maximumVolumeQuestion);
        IMaximumVolumeQuestion ToDomain(ProtoCIDPellaroKycMaximumVolumeQuestion protoCidPellaroKycMaximumVolumeQuestion);
    }
}
