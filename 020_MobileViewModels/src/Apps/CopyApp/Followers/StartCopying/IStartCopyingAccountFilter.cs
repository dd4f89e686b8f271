using System;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    public interface IStartCopyingAccountFilter : IDisposable
    {
    }
}
