/*
 * Builds a CIdUserProfile from a profile protobuf message, copying user id, email, nickname and
 * auth token and converting the millisecond creation timestamp to a DateTime.
 */
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(ICIdProfileTranslator))]
    public class CIdProfileTranslator : ICIdProfileTranslator
    {
        public CIdUserProfile ToDomain(ProtoCHPellaroProfile protoObject)
        {
            // Only the Confirmed status counts as a confirmed email; every other status value
            // gives false.
            var isEmailConfirmed = protoObject.PellaroStatus == ProtoCHPellaroStatus.Confirmed;
            return new CIdUserProfile(protoObject.UserId,
                                      protoObject.Email,
                                      protoObject.Nickname,
                                      protoObject.AuthToken,
                                      isEmailConfirmed,
                                      UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.UtcCreateTimestamp));
        }
    }
}
