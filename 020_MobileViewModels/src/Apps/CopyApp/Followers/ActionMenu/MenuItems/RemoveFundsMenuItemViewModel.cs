/*
 * Menu item that removes funds from a follower. A factory builds the remove-funds command for the
 * given follower and menu location. The base class takes ownership of the command, shows the item
 * only while it can execute, and disposes it. The caption is a localized string.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IRemoveFundsMenuItemViewModel))]
    public class RemoveFundsMenuItemViewModel : MenuItemViewModelBase, IRemoveFundsMenuItemViewModel
    {
        #region Properties

        public override String Caption { get; } = MobileStrings.RemoveFundsMenuItem_RemoveFunds;

        #endregion

        #region Construction

        /// <summary>
        /// Both the follower and the menu location go to the factory; the item itself keeps no
        /// reference to either.
        /// </summary>
        public RemoveFundsMenuItemViewModel (IFollower follower, ActionMenuLocation actionMenuLocation,
                                             IFactory<IFollower, ActionMenuLocation, IRemoveFundsFromFollowerCommand>
                                                 removeFundsFromFollowerCommandFactory)
            : base (removeFundsFromFollowerCommandFactory.Create (follower, actionMenuLocation))
        {
        }

        #endregion
    }
}
