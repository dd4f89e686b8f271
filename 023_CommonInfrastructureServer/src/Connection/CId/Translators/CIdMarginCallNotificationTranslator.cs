using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Translators;
using Common.Domain.CId.EmailAlerts;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    [Export(InstanceKind.Single, typeof(ICIdMarginCallNotificationTranslator), typeof(ICIdNotificationTranslatorBase<ProtoCHMarginCall, CIdMarginCall>))]
    public class CIdMarginCallNotificationTranslator : ICIdMarginCallNotificationTranslator, ICIdNotificationTranslatorBase<ProtoCHMarginCall, CIdMarginCall>
    {
        public CIdMarginCall ToDomain(ProtoCHMarginCall proto)
        {
            var notificationType = proto.NotificationType.ToDomainEventType();

            return new CIdMarginCall(proto.MarginLevelThreshold.ToDomainMarginLevelThreshold(),
                                     UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcLastUpdateTimestamp),
                                     notificationType);
        }

        /// <summary>
        /// No timestamp is written here, so a round trip through this translator does not carry the
        /// update time.
        /// </summary>
        public ProtoCHMarginCall ToProto(CIdMarginCall domain)
        {
            return new ProtoCHMarginCall
                   {
                       MarginLevelThreshold = domain.MarginLevelThreshold.ToProtoMarginLevelThreshold(),
                       NotificationType = domain.NotificationType.ToProtoEventType()
                   };
        }
    }
}
