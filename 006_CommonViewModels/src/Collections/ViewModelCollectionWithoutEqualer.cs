/*
 * Keeps a view model for each item of a repository collection, created by the supplied factory.
 * Models and view models are matched through two dictionaries, model to view model and back,
 * instead of an equality function. The constructor subscribes to the source's add, remove and
 * clear events and then adds view models for the items already present. The overridden hooks keep
 * both maps in step, and removed view models are reported through ViewModelsRemoved. Dispose
 * unsubscribes from the source before base disposal.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.Collections
{
    /// <summary>
    /// The view model collection that is make view model from source collection items.
    /// View model collection has not IDisposable view models.
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    /// <typeparam name="TViewModel">The type of the view model.</typeparam>
    /// <seealso cref="Common.ViewModels.Collections.ViewModelCollectionBase{TModel, TViewModel}" />
    internal class ViewModelCollectionWithoutEqualer<TModel, TViewModel> : ViewModelCollectionBase<TModel, TViewModel>
    {
        private readonly IRepositoryItems<TModel> _sourceCollection;
        /// <summary>
        /// Both maps must change together: this one finds a removed view model's model, and the
        /// other finds a model's view model.
        /// </summary>
        private readonly Dictionary<TViewModel, TModel> _reversedViewModelDictionary = new Dictionary<TViewModel, TModel>();

        private readonly Dictionary<TModel, TViewModel> _viewModelDictionary = new Dictionary<TModel, TViewModel>();

        public ViewModelCollectionWithoutEqualer(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            ThreadKind threadKind): base(viewModelFactory, threadKind)
        {
            _sourceCollection = sourceCollection;
            _sourceCollection.ItemsAdded += OnItemsAdded;
            _sourceCollection.ItemsRemoved += OnItemsRemoved;
            _sourceCollection.Cleared += OnItemCleared;

            // Initial population happens after subscribing, passing the source collection itself
            // as the added items.
            OnItemsAdded(_sourceCollection);
        }

        protected override void BeforeViewModelAdded(TModel model, TViewModel viewModel)
        {
            // Dictionary.Add throws on a duplicate key, so the same model, or a factory returning
            // one shared instance for two models, fails here while the first mapping exists.
            _viewModelDictionary.Add(model, viewModel);
            _reversedViewModelDictionary.Add(viewModel, model);
        }

        protected override bool IsEqual(TModel model, TViewModel viewModel)
        {
            // The object casts force a reference comparison, so a reference-type view model
            // matches only the exact instance recorded for that model. An unmapped model yields
            // the default value.
            return (object)_viewModelDictionary.GetItemOrDefault(model) == (object)viewModel;
        }

        protected override void BeforeViewModelsRemoved(IEnumerable<TViewModel> removedItems)
        {
            foreach (TViewModel viewModel in removedItems)
            {
                TModel model;
                // View models missing from the reverse map are skipped, leaving both maps
                // unchanged.
                if (_reversedViewModelDictionary.TryGetValue(viewModel, out model))
                {
                    _viewModelDictionary.Remove(model);
                    _reversedViewModelDictionary.Remove(viewModel);
                }
            }
        }

        protected override void AfterViewModelsAdded(TViewModel[] viewModels)
        {
        }

        protected override void AfterViewModelsRemoved(TViewModel[] oldViewModels)
        {
            // This fires after removal with the removed instances, whose mappings
            // BeforeViewModelsRemoved has already dropped.
            ViewModelsRemoved.Raise(oldViewModels);
        }

        public event Action<TViewModel[]> ViewModelsRemoved;

        public override void Dispose()
        {
            _sourceCollection.ItemsAdded -= OnItemsAdded;
            _sourceCollection.ItemsRemoved -= OnItemsRemoved;
            _sourceCollection.Cleared -= OnItemCleared;
            base.Dispose();
        }
    }
}
