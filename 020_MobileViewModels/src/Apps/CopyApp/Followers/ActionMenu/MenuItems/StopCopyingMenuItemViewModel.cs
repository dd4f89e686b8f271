/*
 * Menu item that stops copying for a follower. Its command comes from a factory given only the
 * follower. The base class takes ownership of the command, shows the item while the command can
 * execute and disposes it. The caption is a localized string.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.StopCopying;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStopCopyingMenuItemViewModel))]
    public class StopCopyingMenuItemViewModel : MenuItemViewModelBase, IStopCopyingMenuItemViewModel
    {
        #region Properties

        public override String Caption { get; } = MobileStrings.Stop_Copying;

        #endregion

        #region Construction

        /// <summary>
        /// The factory receives the follower alone, with no menu location.
        /// </summary>
        public StopCopyingMenuItemViewModel (IFollower follower,
                                             IFactory<IFollower, IStopCopyingCommand> stopCopyingCommandFactory)
            : base (stopCopyingCommandFactory.Create (follower))
        {
        }

        #endregion
    }
}
