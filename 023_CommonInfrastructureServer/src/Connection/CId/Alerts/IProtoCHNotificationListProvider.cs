/*
 * Exposes a notification list response that may be null, and reports extended ready status.
 */
using Common.Domain.Application.Ready;
using Core.Connection.Protobuf.CId.Messages;

namespace Common.Infrastructure.Server.Connection.CId.Alerts;

public interface IProtoCHNotificationListProvider : IReadyStatusProviderExtended
{
    IProtoCHNotificationsListRes? NotificationList { get; }
}
