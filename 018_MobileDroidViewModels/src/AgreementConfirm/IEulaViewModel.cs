/*
 * Contract for the EULA dialog: a details link command and an acknowledge command; it is
 * disposable.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.Droid.ViewModels.AgreementConfirm
{
    public interface IEulaViewModel : IDialogViewModel, IDisposable
    {
        IMobileCommand MoreDetailsCommand { get; }
        IMobileCommand AcknowledgeAndContinueCommand { get; }
    }
}
