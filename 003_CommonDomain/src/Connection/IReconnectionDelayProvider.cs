/*
 * Supplies the TimeSpan to wait between reconnection attempts.
 */
using System;

namespace Common.Domain.Connection
{
    public interface IReconnectionDelayProvider
    {
        TimeSpan GetDelayBetweenAttempts();
    }
}
