/*
 * Disposable provider whose one call cancels the existing token and returns a new one.
 */
using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Cancellation
{
    public interface ISingularCancellationTokenProvider : IDisposable
    {
        IPublicCancellationToken CancelExistedAndCreateNew();
    }
}
