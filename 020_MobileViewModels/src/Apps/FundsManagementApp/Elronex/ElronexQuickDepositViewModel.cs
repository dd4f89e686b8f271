/*
 * Presents quick deposit as a tab or screen with a fixed localized title, a fixed analytic screen
 * id and the injected open-quick-deposit command.
 */
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Navigation.Items.Commands.Elronex;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Elronex
{
    public class ElronexQuickDepositViewModel : TabOrScreenViewModel, IElronexQuickDepositViewModel
    {
        public ElronexQuickDepositViewModel(IOpenQuickDepositCommand openQuickDepositCommand)
        {
            Command = openQuickDepositCommand;
        }

        public string Title => MobileStrings.QuickDeposit;

        public IMobileCommand Command { get; }

        public string AnalyticScreenId => "QuickDeposit";

        /// <summary>
        /// Disposing the view model also disposes the injected command, so the command must not be
        /// used after this call.
        /// </summary>
        public void Dispose()
        {
            Command.Dispose();
        }
    }
}
