using System;
using System.ComponentModel;
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Collections.Sorting;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.Collections
{
    /// <summary>
    /// The view model collection factory.
    /// </summary>
    /// <seealso cref="Common.ViewModels.Collections.IViewModelCollectionFactory" />
    public class ViewModelCollectionFactory : IViewModelCollectionFactory
    {
        /// <summary>
        /// Creates the specified source collection.
        /// </summary>
        /// <param name="sourceCollection">The source collection.</param>
        /// <param name="viewModelFactory">The view model factory.</param>
        /// <param name="equaler">The equaler.</param>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TViewModel">The type of the view model.</typeparam>
        /// <returns>Collection of view models</returns>
        public IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler)
            where TViewModel : IDisposable
        {
            // Uses the main thread. The source collection must not be null, since the returned
            // collection subscribes to its events and reads its current items.
            return Create(sourceCollection, viewModelFactory, equaler, ThreadKind.Main);
        }

        /// <summary>
        /// Creates the specified source collection.
        /// </summary>
        /// <param name="sourceCollection">The source collection.</param>
        /// <param name="viewModelFactory">The view model factory.</param>
        /// <param name="equaler">The equaler.</param>
        /// <param name="threadKind">Kind of the thread.</param>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TViewModel">The type of the view model.</typeparam>
        /// <returns>Collection of view models</returns>
        public IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler,
            ThreadKind threadKind)
            where TViewModel : IDisposable
        {
            // The collection subscribes to the source in its constructor and fills itself from the
            // current items at once. The caller owns it and must dispose it to unhook those
            // events. View models removed from it are disposed.
            return new ViewModelCollectionWithEqualer<TModel, TViewModel>(
                sourceCollection,
                viewModelFactory,
                equaler,
                threadKind);
        }

        /// <summary>
        /// Wraps a view model collection that already exists. TViewModel must raise
        /// PropertyChanged. The sorting property names are passed on unchanged and may be empty.
        /// </summary>
        public ISortedViewModelCollection<TViewModel> CreateSorted<TViewModel>(
            IViewModelCollection<TViewModel> viewModelCollection,
            IItemsComparer<TViewModel> comparer,
            params string[] sortingProperties)
            where TViewModel : IDisposable, INotifyPropertyChanged
        {
            return new SortedViewModelCollection<TViewModel>(
                viewModelCollection,
                comparer,
                sortingProperties);
        }

        /// <summary>
        /// Builds the inner collection through the two-argument Create, which takes no equaler and
        /// runs on the main thread.
        /// </summary>
        public ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            IItemsComparer<TViewModel> comparer,
            params string[] sortingProperties)
            where TViewModel:IDisposable,INotifyPropertyChanged
        {
            var vmCollection = Create<TModel, TViewModel>(
                sourceCollection,
                viewModelFactory);
            return CreateSorted(vmCollection, comparer, sortingProperties);
        }

        /// <summary>
        /// Uses the main thread. No sorting properties are passed on.
        /// </summary>
        public ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, 
            Func<TModel, TViewModel> viewModelFactory, 
            Func<TModel, TViewModel, bool> equaler,
            IItemsComparer<TViewModel> comparer) 
            where TViewModel : IDisposable, INotifyPropertyChanged
        {
            return CreateSorted(
                sourceCollection,
                viewModelFactory, 
                equaler,
                comparer,
                ThreadKind.Main);
        }

        public ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection, 
            Func<TModel, TViewModel> viewModelFactory, 
            Func<TModel, TViewModel, bool> equaler, 
            IItemsComparer<TViewModel> comparer,
            ThreadKind threadKind)
            where TViewModel : IDisposable, INotifyPropertyChanged
        {
            var vmCollection = Create<TModel, TViewModel>(
                sourceCollection,
                viewModelFactory,
                equaler,
                threadKind);
            // No sorting property names are given here, so CreateSorted receives an empty params
            // array.
            return CreateSorted(vmCollection, comparer);
        }

        /// <summary>
        /// Creates the specified source collection.
        /// </summary>
        /// <param name="sourceCollection">The source collection.</param>
        /// <param name="viewModelFactory">The view model factory.</param>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TViewModel">The type of the view model.</typeparam>
        /// <returns>Collection of view models</returns>
        public IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory)
            where TViewModel : IDisposable
        {
            // Matching needs no equaler here. Runs on the main thread.
            return new DisposableViewModelCollectionWithoutEqualer<TModel, TViewModel>(
                sourceCollection,
                viewModelFactory,
                ThreadKind.Main);
        }

        /// <summary>
        /// Creates the collection without view models dispose. 
        /// View model collection itself.
        /// </summary>
        /// <param name="sourceCollection">The source collection.</param>
        /// <param name="viewModelFactory">The view model factory.</param>
        /// <typeparam name="TModel">The type of the model.</typeparam>
        /// <typeparam name="TViewModel">The type of the view model.</typeparam>
        /// <returns>Collection of view models</returns>
        /// <exception cref="InvalidOperationException"></exception>
        public IViewModelCollection<TViewModel> CreateCollectionWithoutViewModelDispose<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory)
        {
            // This runtime check stands in for a generic constraint. Disposable view models must
            // go through Create so that they get disposed, and this path never disposes them. The
            // throw happens before the source is subscribed to.
            if (typeof(IDisposable).IsAssignableFrom(typeof(TViewModel)))
            {
                throw new InvalidOperationException("Use method Create() with IDisposable constraint");
            }
            // Removal here only updates the lookup tables. The view models are not disposed.
            return new ViewModelCollectionWithoutEqualer<TModel, TViewModel>(
                sourceCollection,
                viewModelFactory,
                ThreadKind.Main);
        }
    }
}
