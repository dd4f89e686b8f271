/*
 * Separator entry in the menu: empty title, always visible, no icon, accent or command, and it
 * reports itself as not valid as the top-most item.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items
{
    public class MenuSeparatorViewModel : ViewModel, IMenuItemViewModelBase
    {
        public string Title { get; } = String.Empty;


        public bool IsVisible => true;

        public bool IsValidTopMostItem => false;


        public event Action IsVisibleChanged;


        public MenuIconType? MenuIconType { get; }


        public MenuAdditionalIconType? MenuAdditionalIconType { get; }


        public IMobileCommand Command { get; }


        public bool HasAccent { get; }


        #region Overrides

        public void Dispose()
        {
            // Command is never assigned, so it stays null and this call does nothing.
            Command?.Dispose();
        }
        #endregion
    }
}
