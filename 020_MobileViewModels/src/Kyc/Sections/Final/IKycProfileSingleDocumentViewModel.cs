/*
 * Represents one document as a bindable, disposable view model with a read-only name, and with a
 * state from KycProfileDocumentState and a warning text that can both be set from outside.
 */
using System.ComponentModel;
using Common.ViewModels.Threading;
using System;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    public interface IKycProfileSingleDocumentViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        string Name { get; }
        KycProfileDocumentState State { get; set; }
        string Warning { get; set; }
    }

    public enum KycProfileDocumentState
    {
        InProggress,
        Uploaded,
        HasWarning,
        Validated,
        Unvalidated,
        Rejected
    }
}
