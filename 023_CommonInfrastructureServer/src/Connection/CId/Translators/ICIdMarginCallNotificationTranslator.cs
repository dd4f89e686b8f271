using Common.Domain.CId.EmailAlerts;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Translators
{
    /// <summary>
    /// Translates margin call alerts between the hub and the domain.
    /// </summary>
    public interface ICIdMarginCallNotificationTranslator : ICIdNotificationTranslatorBase<ProtoCHMarginCall, CIdMarginCall>
    {
    }
}
