/*
 * Holds the push token as a settable property and signals when it changes.
 */
using System;

namespace Mobile.Infrastructure.Pushes.Token.Holder
{
    public interface IPushTokenPersistenceService
    {
        string Token { get; set; }

        event Action TokenChanged;
    }
}
