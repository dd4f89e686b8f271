/*
 * Describes a disposable MvvmCross upload form with asynchronous commands to take or to pick a
 * document, and an IUIThreadCollection of single-document view models.
 */
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Commands.Async;
using MvvmCross.Core.ViewModels;
using System;

namespace Mobile.ViewModels.Kyc.Sections.Final.DocumentUpload
{
    public interface IKycProfileDocumentUploadFormViewModel : IMvxViewModel, IDisposable
    {
        IAsyncMobileCommand TakeDocumentCommand { get; }
        IAsyncMobileCommand PickDocumentCommand { get; }
        IUIThreadCollection<IKycProfileSingleDocumentViewModel> Documents { get; }
    }
}
