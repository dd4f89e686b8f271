/*
 * Maps a ProtoIntroducingBroker message to the domain IPartner type.
 */
using Common.Domain.Partner;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators;

public interface IPartnerTranslator
{
    IPartner ToDomain(ProtoIntroducingBroker proto);
}
