/*
 * Disposable dialog offering commands to start the chart tutorial, defer it until later, or
 * decline it.
 */
using System;
using Mobile.ViewModels.Commands;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public interface IChartTutorialConfirmationDialogFragmentViewModel : IDialogViewModel, IDisposable
    {
        IMobileCommand NoThanksCommand { get; }
        IMobileCommand LaterCommand { get; }
        IMobileCommand StartCommand { get; }
    }
}
