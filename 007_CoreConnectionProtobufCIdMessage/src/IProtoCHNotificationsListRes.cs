using System.Collections.Generic;

namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// The alert settings of one trading account, as the notifications list returns them.
    /// </summary>
    public interface IProtoCHNotificationsListRes
    {
        List<ProtoCHPriceAlert> PriceAlert { get; }

        List<ProtoCHMarginCall> MarginCall { get; }

        List<ProtoCHNotification> Notification { get; }
    }
}
