/*
 * Contract for building view model collections that mirror a repository's items through a per-item
 * factory, plus sorted variants ordered by an items comparer. Several overloads that take an
 * equaler, some also with a thread kind, are marked obsolete in favour of shorter ones. New code
 * should use Create with just a source and a factory, or CreateSorted with a comparer and sorting
 * property names. Most overloads require disposable view models; the sorted ones also require
 * property change notification.
 */
using System;
using System.ComponentModel;
using Common.Domain.Repositories.Collections;
using Common.ViewModels.Collections.Sorting;
using Core.Framework.Extension.Threading;

namespace Common.ViewModels.Collections
{
    public interface IViewModelCollectionFactory
    {
        /// <summary>
        /// Marked obsolete, so every call draws a compiler warning. The equaler takes a model and a
        /// view model and returns a bool.
        /// </summary>
        [Obsolete("Use overload without equaler")]
        IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler) where TViewModel : IDisposable;

        /// <summary>
        /// Same as the overload above but with an explicit thread kind; the preferred replacement
        /// takes no thread kind.
        /// </summary>
        [Obsolete("Use overload without equaler")]
        IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler,
            ThreadKind threadKind) where TViewModel : IDisposable;

        /// <summary>
        /// Properties parameters names will be used for refreshing items after automatical sorting, so it should be correct.
        /// </summary>
        ISortedViewModelCollection<TViewModel> CreateSorted<TViewModel>(
            IViewModelCollection<TViewModel> viewModelCollection,
            IItemsComparer<TViewModel> comparer,
            params string[] sortingProperties) where TViewModel : INotifyPropertyChanged, IDisposable;

        /// <summary>
        /// Properties parameters names will be used for refreshing items after automatical sorting, so it should be correct.
        /// </summary>
        ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            IItemsComparer<TViewModel> comparer,
            params string[] sortingProperties) where TViewModel : INotifyPropertyChanged, IDisposable;

        /// <summary>
        /// Sorted counterpart of the obsolete equaler overloads. Unlike the non-obsolete
        /// CreateSorted overloads, it takes no sorting property names.
        /// </summary>
        [Obsolete("Use overload without equaler")]
        ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler,
            IItemsComparer<TViewModel> comparer) where TViewModel : INotifyPropertyChanged, IDisposable;

        [Obsolete("Use overload without equaler")]
        ISortedViewModelCollection<TViewModel> CreateSorted<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory,
            Func<TModel, TViewModel, bool> equaler,
            IItemsComparer<TViewModel> comparer,
            ThreadKind threadKind) where TViewModel : INotifyPropertyChanged, IDisposable;

        /// <summary>
        /// Preferred overload. It requires disposable view models, unlike
        /// CreateCollectionWithoutViewModelDispose, which has no such constraint.
        /// </summary>
        IViewModelCollection<TViewModel> Create<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory) where TViewModel : IDisposable;

        /// <summary>
        /// Functionally equals to Create, but view models will not be disposed from the result collection
        /// </summary>
        IViewModelCollection<TViewModel> CreateCollectionWithoutViewModelDispose<TModel, TViewModel>(
            IRepositoryItems<TModel> sourceCollection,
            Func<TModel, TViewModel> viewModelFactory);
    }
}
