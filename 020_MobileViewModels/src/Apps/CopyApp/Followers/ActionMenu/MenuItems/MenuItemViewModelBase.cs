/*
 * Menu items on this base show only while their command can execute. The constructor subscribes to
 * the command's CanExecuteChanged and evaluates visibility once immediately. Each later change
 * re-reads CanExecute. Dispose removes the subscription, disposes the command, then the base item.
 */
using System;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// Implements basic <see cref="IActionMenuItemViewModel"/> functionality, to be used to create
    /// intermediate base classes.
    /// </summary>
    public abstract class MenuItemViewModelBase : ActionMenuItemViewModel
    {
        #region Private Fields

        private readonly IMobileCommand _command;

        #endregion

        #region Construction

        protected MenuItemViewModelBase (IMobileCommand command)
        {
            // The command is owned by this item from here on and disposed with it.
            _command = command;
            _command.CanExecuteChanged += UpdateVisibility;
            // The initial check is needed because the event fires only on later changes, so
            // without it the item would keep its default visibility until the command's state
            // first changes.
            UpdateVisibility ();
        }

        #endregion

        #region Methods

        public override IMobileCommand Command
        {
            get
            {
                return _command;
            }
        }

        /// <summary>
        /// Adapts the event handler signature to the parameterless update.
        /// </summary>
        private void UpdateVisibility (object sender, EventArgs e)
        {
            UpdateVisibility ();
        }

        private void UpdateVisibility ()
        {
            IsVisible = Command.CanExecute ();
        }


        public override void Dispose ()
        {
            // Unsubscribing before disposal keeps the disposed command from calling back into this
            // item.
            _command.CanExecuteChanged -= UpdateVisibility;
            _command.Dispose ();
            base.Dispose ();
        }

        #endregion
    }
}
