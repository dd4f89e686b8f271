using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Converts notification protos to e-mail alerts and back. The timestamp is read only on the
    /// way in and is not set on the outgoing proto.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICIdEmailAlertTranslator), typeof(ICIdNotificationTranslatorBase<ProtoCHNotification, ICIdEmailAlert>))]
    public class CIdEmailAlertTranslator : ICIdEmailAlertTranslator, ICIdNotificationTranslatorBase<ProtoCHNotification, ICIdEmailAlert>
    {
        public ICIdEmailAlert ToDomain(ProtoCHNotification proto)
        {
            EmailAlertType notificationType = proto.NotificationType.ToDomainEventType();
            // UtcLastUpdateTimestamp holds Unix milliseconds.
            return new CIdEmailAlert(
                UnixTimeFormatHelper.GetDateTimeFromMilliseconds(proto.UtcLastUpdateTimestamp),
                notificationType,
                proto.SendEmail,
                proto.SendPush);
        }

        public ProtoCHNotification ToProto(ICIdEmailAlert domain)
        {
            return new ProtoCHNotification
                   {
                       NotificationType = domain.NotificationType.ToProtoEventType(),
                       SendEmail = domain.SendEmail,
                       SendPush = domain.SendPush
                   };
        }
    }
}
