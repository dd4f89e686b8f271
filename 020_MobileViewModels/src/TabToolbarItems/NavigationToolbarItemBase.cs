/*
 * Builds a toolbar item that pushes the screen for TTargetViewModel when its command runs.
 * Subclasses supply the item kind. The item is always visible, its title stays empty unless a
 * subclass overrides it, and disposing the item disposes its command.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;
 
namespace Mobile.ViewModels.TabToolbarItems
{
    /// <summary>
    /// Базовый класс для иконок в нав баре, которые открывают другие экраны
    /// </summary>
    public abstract class NavigationToolbarItemBase<TTargetViewModel> : ViewModel, IToolbarItemViewModel
    {
        public virtual string Title { get; } = string.Empty;
        protected NavigationToolbarItemBase(TabToolbarItemKind toolbarItemKind, INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
        {
            Kind = toolbarItemKind;

            // The lambda captures navigationService and only pushes when the command built by the
            // factory invokes it. The target is passed as a Type, not as an instance, so the
            // navigation service decides how the screen is created.
            Command = navigationCommandFactory.Create(() => navigationService.Push(typeof(TTargetViewModel)));
        }

        /// <inheritdoc />
        public TabToolbarItemKind Kind { get; }

        /// <inheritdoc />
        public bool IsVisible => true;

        /// <inheritdoc />
        public IMobileCommand Command { get; }

        #region Reализация IDisposable
        /// <inheritdoc />  
        public void Dispose()
        {
            //освобоодим ресурсы, если подданы
            Command?.Dispose();
        } 
        #endregion
    }
}
