/*
 * Base for menu item view models. It hooks the current culture service on construction and calls
 * the abstract OnCurrentCultureChanged, so each subclass refreshes its own localized text.
 * Defaults are no icons, no accent and valid as the top-most item; subclasses set Command
 * themselves.
 */
using System;
using Common.ViewModels.Localization;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items
{
    public abstract class MenuItemViewModelBase : ViewModel, IMenuItemViewModelBase
    {
        private readonly ICurrentCultureService _currentCultureService;

        protected MenuItemViewModelBase(ICurrentCultureService currentCultureService)
        {
            ThreadAssert.IsMain();

            _currentCultureService = currentCultureService;
            _currentCultureService.CurrentCultureChanged += OnCurrentCultureChanged;
        }


        #region Implementation of IMenuItemViewModelBase

        public virtual bool IsValidTopMostItem => true;


        public abstract bool IsVisible { get; }


        public abstract string Title { get; }


        public abstract event Action IsVisibleChanged;


        public virtual MenuIconType? MenuIconType { get; }


        public virtual MenuAdditionalIconType? MenuAdditionalIconType { get; }


        public IMobileCommand Command { get; protected set; }


        public virtual bool HasAccent => false;
        #endregion



        /// <summary>
        /// Overrides must call this base Dispose, otherwise the culture service keeps calling into
        /// the disposed item.
        /// </summary>
        public virtual void Dispose()
        {
            _currentCultureService.CurrentCultureChanged -= OnCurrentCultureChanged;
        }


        protected abstract void OnCurrentCultureChanged();
    }
}
