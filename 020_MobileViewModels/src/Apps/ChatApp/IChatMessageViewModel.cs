/*
 * One chat message item: the domain message, its creation timestamp and an attachment view model;
 * it can raise property changes and is disposable.
 */
using System;
using Common.ViewModels.Threading;
using Mobile.Domain.Chat;
using Mobile.ViewModels.Apps.ChatApp.Attachments;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatMessageViewModel : IViewModelWithRaisePropertyChanged, IDisposable
    {
        IChatMessage Message { get; }
        DateTime CreateTimestamp { get; }
        IChatMessageAttachmentViewModel AttachmentViewModel { get; }
    }
}
