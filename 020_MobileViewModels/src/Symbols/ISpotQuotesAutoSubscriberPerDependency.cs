/*
 * Has no members beyond IDisposable, so whoever holds an instance must dispose it.
 */
using System;

namespace Mobile.ViewModels.Symbols
{
    public interface ISpotQuotesAutoSubscriberPerDependency : IDisposable
    {
    }
}
