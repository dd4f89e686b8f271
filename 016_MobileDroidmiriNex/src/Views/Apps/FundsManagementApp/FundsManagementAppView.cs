/*
 * Tabbed full-screen fragment for funds management; its toolbar does not scroll, and it has a
 * drawer only when the build configuration enables the bottom menu.
 */
namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
    using Common.Domain.Application.Configuration;
    using Mobile.ViewModels.Apps.FundsManagementApp;

    public class FundsManagementAppView : BaseFullScreenTabbedFragment<FundsManagementViewModel>
    {
        protected override bool IsToolBarScrollable => false;

        protected override bool HasDrawer => ((IBuildConfiguration) MobileBuildConfiguration.Instance)
            .IsBottomMenuEnabled;
    }
}
