/*
 * A disposable progress handle that can also be stopped explicitly.
 */
using System;

namespace Mobile.ViewModels.Services.Progress
{
    public interface IProgressItem : IDisposable
    {
        void Stop();
    }
}
