using Common.Domain.CId.EmailAlerts;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Translates email alert settings between the hub and the domain.
    /// </summary>
    public interface ICIdEmailAlertTranslator : ICIdNotificationTranslatorBase<ProtoCHNotification, ICIdEmailAlert>
    {
    }
}
