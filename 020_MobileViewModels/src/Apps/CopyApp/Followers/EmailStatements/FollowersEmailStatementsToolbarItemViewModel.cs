/*
 * Toolbar item of kind Email, titled with the localized email statements string. Through its
 * generic base class it is tied to EmailStatementsViewModel, using the injected navigation service
 * and command factory.
 */
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IFollowersEmailStatementsToolbarItemViewModel))]
    public class FollowersEmailStatementsToolbarItemViewModel
        : NavigationToolbarItemBase<EmailStatementsViewModel>, IFollowersEmailStatementsToolbarItemViewModel
    {
        public override string Title { get; } = MobileStrings.EmailAlerts_EmailStatements;

        public FollowersEmailStatementsToolbarItemViewModel(INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory)
            : base(TabToolbarItemKind.Email, navigationService, navigationCommandFactory)
        {
        }
    }
}
