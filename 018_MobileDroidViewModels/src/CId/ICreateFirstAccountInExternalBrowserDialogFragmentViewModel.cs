/*
 * Contract for a dialog with three non-null commands: open a live account, open a demo account,
 * and ChangeCTraderIdCommand.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Commands;

namespace Mobile.Droid.ViewModels.CId
{
    public interface ICreateFirstAccountInExternalBrowserDialogFragmentViewModel : IDialogViewModel
    {
        [NotNull]
        IMobileCommand OpenLiveAccountCommand { get; }

        [NotNull]
        IMobileCommand OpenDemoAccountCommand { get; }

        [NotNull]
        IMobileCommand ChangeCTraderIdCommand { get; }
    }
}
