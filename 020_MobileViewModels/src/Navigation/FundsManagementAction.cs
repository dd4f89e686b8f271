/*
 * Outcomes of funds management routing: the embedded flow, a live or demo deposit or withdrawal in
 * an external browser, account activation, a fallback, or disabled profile access.
 * IFundsManagementActionCalculator returns one.
 */
namespace Mobile.ViewModels.Navigation
{
    public enum FundsManagementAction
    {
        OpenEmbeddedFundsManagement,
        OpenLiveDepositInExternalBrowser,
        OpenLiveWithdrawalInExternalBrowser,
        OpenDemoDepositInExternalBrowser,
        OpenDemoWithdrawalInExternalBrowser,
        NavigateToActivateAccount,
        Fallback,
        SubmittedProfileAccessDisabled
    }
}
