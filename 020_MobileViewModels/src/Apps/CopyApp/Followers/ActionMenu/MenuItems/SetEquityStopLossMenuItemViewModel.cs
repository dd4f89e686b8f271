/*
 * Menu item that opens equity stop-loss setting for a follower. A factory creates the command from
 * the follower and menu location. The base class makes that command the item's command, keeps
 * IsVisible equal to its CanExecute and disposes it. The caption is a localized string.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    [Export(InstanceKind.PerDependency, "Copy", typeof (ISetEquityStopLossMenuItemViewModel))]
    public class SetEquityStopLossMenuItemViewModel : MenuItemViewModelBase, ISetEquityStopLossMenuItemViewModel
    {
        #region Properties

        public override String Caption { get; } = MobileStrings.EquityStopLoss;

        #endregion

        #region Construction

        /// <summary>
        /// The location is forwarded so the command receives the same context as the other follower
        /// menu items.
        /// </summary>
        public SetEquityStopLossMenuItemViewModel (IFollower follower, ActionMenuLocation actionMenuLocation,
                                                   IFactory<IFollower, ActionMenuLocation, ISetEquityStopLossCommand>
                                                       setEquityStopLossCommandFactory)
            : base (setEquityStopLossCommandFactory.Create (follower, actionMenuLocation))
        {
        }

        #endregion
    }
}
