/*
 * Translates required raw push data into a push notification model.
 */
using Mobile.Infrastructure.Pushes.Messages.Notifications;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Pushes.Messages
{
	public interface IPushTranslator
    {
        IPush Translate([NotNull]IPushData messageData);
    }
}
