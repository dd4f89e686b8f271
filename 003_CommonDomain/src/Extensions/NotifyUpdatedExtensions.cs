/*
 * Wraps any INotifyUpdated implementor in a NotifyUpdatedWithSenderWrapper, keeping the
 * implementor's concrete type as T.
 */
using Common.Domain.Equality;

namespace Common.Domain.Extensions
{
    public static class NotifyUpdatedExtensions
    {
        public static NotifyUpdatedWithSenderWrapper<T> AsUpdatedWithSender<T>(this T notifyUpdatedImplementor)
            where T: INotifyUpdated
        {
            return new NotifyUpdatedWithSenderWrapper<T>(notifyUpdatedImplementor);
        }
    }
}
