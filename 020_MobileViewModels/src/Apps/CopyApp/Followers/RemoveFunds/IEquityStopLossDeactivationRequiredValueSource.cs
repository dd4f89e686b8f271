/*
 * Yields a nullable flag, so null is a possible value; holders must dispose it.
 */
using Common.Domain.ValueSources;
using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    public interface IEquityStopLossDeactivationRequiredValueSource : IValueSource<bool?>, IDisposable
    {
    }
}
