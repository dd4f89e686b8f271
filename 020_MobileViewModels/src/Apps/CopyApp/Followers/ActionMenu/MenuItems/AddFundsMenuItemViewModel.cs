/*
 * Menu item that adds funds to a follower. The add-funds command is created for the given follower
 * and menu location, and it is handed to the base class. The base owns the command, ties the
 * item's visibility to the command's CanExecute and disposes it. The caption is a localized
 * string.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IAddFundsMenuItemViewModel))]
    public class AddFundsMenuItemViewModel : MenuItemViewModelBase, IAddFundsMenuItemViewModel
    {
        #region Properties

        public override String Caption { get; } = MobileStrings.AddFunds;

        #endregion

        #region Construction

        /// <summary>
        /// The follower and location are forwarded to the factory, so the command knows where the
        /// menu was opened from.
        /// </summary>
        public AddFundsMenuItemViewModel (IFollower follower, ActionMenuLocation actionMenuLocation,
                                          IFactory<IFollower, ActionMenuLocation, IAddFundsToFollowerCommand>
                                              addFundsToFollowerCommandFactory)
            : base (addFundsToFollowerCommandFactory.Create (follower, actionMenuLocation))
        {
        }

        #endregion
    }
}
