/*
 * Tracks two items of the main-thread back stack, the top item and the topmost item that is not a
 * dialog, and exposes their types and view models. On every collection change it recomputes both,
 * moves its `ViewModelCreated` subscriptions to the new items, and raises all four change events,
 * even if neither item changed. Between stack changes, an item reporting a created view model
 * raises only the instance event for the slot it fills. `Dispose` detaches from the collection and
 * from both tracked items.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels;
using Mobile.ViewModels.Navigation;

namespace Mobile.Droid.ViewModels.Navigation
{
    public sealed class TopViewModelService : ITopViewModelService, IBackStackInformationService, IDroidIBackStackInformationService, IDisposable
    {
        private readonly INotifyCollectionChanged _backStack;
        private readonly IMainThreadBackStack _mainThreadBackStack;
        private IBackStackItem _topBackStackItem;
        private IBackStackItem _topBackStackItemExceptDialogs;

        public TopViewModelService(IMainThreadBackStack mainThreadBackStack)
        {
            _mainThreadBackStack = mainThreadBackStack;

            _backStack = _mainThreadBackStack.BackStack;
            // The subscription and the first computation happen in the constructor. The events
            // raised during construction therefore fire before any outside handler can subscribe.
            _backStack.CollectionChanged += OnBackStackCollectionChanged;

            UpdateTopItemsAndRaiseChanged();
        }

        /// <summary>
        /// Compares exact types, so a subclass does not match, unlike `ContainsAnyAssignableType`.
        /// </summary>
        public bool ContainsExactType(Type viewModel)
        {
            var backStack = _mainThreadBackStack.BackStack;

            foreach (var item in backStack)
            {
                if (item.ViewModelType == viewModel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns false for an empty stack or an empty type list.
        /// </summary>
        public bool ContainsAnyAssignableType(params Type[] viewModelTypes)
        {
            return _mainThreadBackStack.BackStack.Any(
                backStackItem => viewModelTypes.Any(viewModelType => viewModelType.IsAssignableFrom(backStackItem.ViewModelType)));
        }

        /// <summary>
        /// Null when the stack is empty or the top item has no view model yet.
        /// </summary>
        public INavigatableViewModel ViewModelInstance => _topBackStackItem?.ViewModel;

        public INavigatableViewModel ViewModelInstanceExceptDialogs => _topBackStackItemExceptDialogs?.ViewModel;

        public Type ViewModelType => _topBackStackItem?.ViewModelType;

        public Type ViewModelTypeExceptDialogs => _topBackStackItemExceptDialogs?.ViewModelType;

        public event Action ViewModelInstanceChanged;

        public event Action ViewModelTypeChanged;

        public event Action ViewModelTypeExceptDialogsChanged;

        public event Action ViewModelInstanceExceptDialogsChanged;

        private void OnBackStackCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateTopItemsAndRaiseChanged();
        }

        private void UpdateTopItemsAndRaiseChanged()
        {
            UpdateTopItem();
            UpdateTopExceptDialogsItem();

            RaiseChangedEvents();
        }

        private void RaiseChangedEvents()
        {
            ViewModelInstanceChanged.Raise();
            ViewModelTypeChanged.Raise();
            ViewModelInstanceExceptDialogsChanged.Raise();
            ViewModelTypeExceptDialogsChanged.Raise();
        }

        private void UpdateTopItem()
        {
            // The old item is unsubscribed first, so an item that is no longer on top stops
            // raising instance events here.
            if (_topBackStackItem != null)
            {
                _topBackStackItem.ViewModelCreated -= OnTopViewModelCreated;
            }

            _topBackStackItem = _mainThreadBackStack.BackStack.LastOrDefault();

            if (_topBackStackItem != null)
            {
                _topBackStackItem.ViewModelCreated += OnTopViewModelCreated;
            }
        }

        private void UpdateTopExceptDialogsItem()
        {
            if (_topBackStackItemExceptDialogs != null)
            {
                _topBackStackItemExceptDialogs.ViewModelCreated -= OnTopViewModelExceptDialogsCreated;
            }

            // Skips null items, items without a type, and dialog types. For example, for a stack
            // of [Page, Dialog], the top item is the Dialog and the top item except dialogs is the
            // Page.
            _topBackStackItemExceptDialogs = _mainThreadBackStack.BackStack.LastOrDefault(t => t?.ViewModelType != null && !t.ViewModelType.IsAssignableTo<IDialogViewModel>());

            if (_topBackStackItemExceptDialogs != null)
            {
                _topBackStackItemExceptDialogs.ViewModelCreated += OnTopViewModelExceptDialogsCreated;
            }
        }

        private void OnTopViewModelCreated()
        {
            ViewModelInstanceChanged.Raise();
        }

        private void OnTopViewModelExceptDialogsCreated()
        {
            ViewModelInstanceExceptDialogsChanged.Raise();
        }

        /// <summary>
        /// Detaches from the collection and from both tracked items and clears the references. The
        /// public properties return null afterwards.
        /// </summary>
        public void Dispose()
        {
            _backStack.CollectionChanged -= OnBackStackCollectionChanged;

            if (_topBackStackItem != null)
            {
                _topBackStackItem.ViewModelCreated -= OnTopViewModelCreated;
            }

            _topBackStackItem = null;

            if (_topBackStackItemExceptDialogs != null)
            {
                _topBackStackItemExceptDialogs.ViewModelCreated -= OnTopViewModelExceptDialogsCreated;
            }

            _topBackStackItemExceptDialogs = null;
        }
    }
}
