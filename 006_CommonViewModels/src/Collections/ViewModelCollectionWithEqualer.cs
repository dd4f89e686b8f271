using System;
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.Collections
{
    /// <summary>
    /// The view model collection that is make view model from source collection items.
    /// View model collection has IDisposable view models.
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    /// <typeparam name="TViewModel">The type of the view model.</typeparam>
    /// <seealso cref="Common.ViewModels.Collections.ViewModelCollectionBase{TModel, TViewModel}" />
    [Obsolete("Use ViewModelCollectionWithoutEqualer")]
    internal sealed class ViewModelCollectionWithEqualer<TModel, TViewModel> : ViewModelCollectionBase<TModel, TViewModel>
        where TViewModel : IDisposable
    {
        /// <summary>
        /// IsEqual delegates to this function on every call, so it must not be null.
        /// </summary>
        private readonly Func<TModel, TViewModel, bool> _equaler;
        private readonly IRepositoryItems<TModel> _sourceCollection;

        public ViewModelCollectionWithEqualer(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler,
            ThreadKind threadKind) : base(viewModelFactory, threadKind)
        {
            _sourceCollection = sourceCollection;
            _equaler = equaler;
            // Events are hooked first. Then the whole current source is passed to OnItemsAdded, so
            // the collection starts in step with the source.
            _sourceCollection.ItemsAdded += OnItemsAdded;
            _sourceCollection.ItemsRemoved += OnItemsRemoved;
            _sourceCollection.Cleared += OnItemCleared;

            OnItemsAdded(_sourceCollection);
        }
        
        /// <summary>
        /// Occurs when [items removed].
        /// </summary>
        public event Action<TViewModel[]> ItemsRemoved;

        /// <summary>
        /// Determines whether the model is equal to the view model.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="viewModel">The view model.</param>
        /// <returns><c>true</c> if [is equal] to view model; otherwise, <c>false</c>.</returns>
        protected override bool IsEqual(TModel model, TViewModel viewModel)
        {
            return _equaler(model, viewModel);
        }

        /// <summary>
        /// Called before view model added to the collection.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="viewModel">The view model.</param>
        protected override void BeforeViewModelAdded(TModel model, TViewModel viewModel)
        {
        }

        /// <summary>
        /// Called before view models removed from collection.
        /// </summary>
        /// <param name="removedItems">The removed items.</param>
        protected override void BeforeViewModelsRemoved(IEnumerable<TViewModel> removedItems)
        {
            // Each removed view model is disposed here, before AfterViewModelsRemoved runs.
            // ItemsRemoved handlers therefore receive instances that are already disposed.
            foreach (TViewModel viewModel in removedItems)
            {
                viewModel.Dispose();
            }
        }

        /// <summary>
        /// Called after view model added to the collection.
        /// </summary>
        /// <param name="viewModels">The view model.</param>
        protected override void AfterViewModelsAdded(TViewModel[] viewModels)
        {
        }

        /// <summary>
        /// Called after removing the view model from collection.
        /// </summary>
        /// <param name="oldViewModels">The old view model.</param>
        protected override void AfterViewModelsRemoved(TViewModel[] oldViewModels)
        {
            // The array passed on is the same one given to this override.
            ItemsRemoved.Raise(oldViewModels);
        }

        public override void Dispose()
        {
            // The source events are unhooked before base.Dispose, so no source notification
            // reaches a collection that is being torn down.
            _sourceCollection.ItemsAdded -= OnItemsAdded;
            _sourceCollection.ItemsRemoved -= OnItemsRemoved;
            _sourceCollection.Cleared -= OnItemCleared;
            base.Dispose();
        }
    }
}
