/*
 * Menu item that starts copying a strategy provider from another account. It derives directly from
 * ActionMenuItemViewModel rather than the shared base, so its visibility is not tied to the
 * command's CanExecute here. The command is a navigation command to the start-copying page, with
 * parameters built from the provider. The subtitle wraps a localized phrase in parentheses.
 * Dispose releases the command.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStartCopyingMenuItemViewModel))]
    public class StartCopyingMenuItemViewModel : ActionMenuItemViewModel, IStartCopyingMenuItemViewModel
    {
        #region Properties

        public override string Caption { get; } = MobileStrings.StartCopying;
        public override string Subtitle { get; } = $"({MobileStrings.FromAnotherAccount})";

        #endregion

        #region Construction

        public StartCopyingMenuItemViewModel (IStrategyProvider provider, INavigationCommandFactory navigationCommandFactory)
        {
            // Parameters are created once here, so the command always navigates with the
            // provider's values as of construction.
            Command = navigationCommandFactory.Create (typeof (StartCopyingViewModel),
                                                       StartCopyingViewModelParameters.CreateFrom (provider));
        }

        #endregion
        
        #region Methods

        public override IMobileCommand Command { get; }


        public override void Dispose ()
        {
            // The item owns the navigation command and releases it before the base item.
            Command.Dispose ();
            base.Dispose ();
        }

        #endregion
    }
}
