/*
 * Exposes the last token sent, an event raised on sending, and disposal.
 */
using System;

namespace Mobile.Infrastructure.Pushes.Token.Sender
{
    public interface IPushTokenSender: IDisposable
    {
        string LastSentToken { get; }

        event Action TokenSent;
    }
}
