/*
 * Menu item that restarts copying for a follower. Unlike the fund items, its command is built from
 * the follower alone, with no menu location. The base class owns the command, binds visibility to
 * CanExecute and disposes it. The caption is a localized string.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;
using Mobile.Domain.Copy.Followers;
using Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IRestartCopyingMenuItemViewModel))]
    public class RestartCopyingMenuItemViewModel : MenuItemViewModelBase, IRestartCopyingMenuItemViewModel
    {
        #region Properties

        public override String Caption { get; } = MobileStrings.RestartCopying;

        #endregion

        #region Construction

        /// <summary>
        /// Only the follower is passed to the factory; the command's constructor arguments decide
        /// its behaviour.
        /// </summary>
        public RestartCopyingMenuItemViewModel (IFollower follower, 
                                                IFactory<IFollower, IRestartCopyingCommand>
                                                 restartCopyingCommandFactory)
            : base (restartCopyingCommandFactory.Create (follower))
        {
        }

        #endregion
    }
}
