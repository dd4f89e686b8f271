/*
 * Supplies an unsubscription delay as a TimeSpan.
 */
using System;

namespace Common.Domain.Symbols.Quotes
{
    public interface IUnsubscriptionDelayService
    {
        TimeSpan Delay { get; }
    }
}
