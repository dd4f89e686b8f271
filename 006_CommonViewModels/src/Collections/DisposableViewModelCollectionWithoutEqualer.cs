/*
 * Adds disposal to the model-to-view-model collection: removed view models are disposed right
 * after the base removal hook runs. The base Dispose passes every current view model to that hook,
 * so disposing the collection disposes them all.
 */
namespace Common.ViewModels.Collections
{
	using System;
	using System.Collections.Generic;

	using Common.Domain.Repositories.Collections;

	using Core.Framework.Extension.Threading;

	internal sealed class DisposableViewModelCollectionWithoutEqualer<TModel, TViewModel> : ViewModelCollectionWithoutEqualer<TModel, TViewModel> where TViewModel : 
		IDisposable
	{
		public DisposableViewModelCollectionWithoutEqualer(IRepositoryItems<TModel> sourceCollection, Func<TModel, TViewModel> viewModelFactory, ThreadKind threadKind)
			: base(sourceCollection, viewModelFactory, threadKind)
		{
		}

		protected override void BeforeViewModelsRemoved(IEnumerable<TViewModel> removedItems)
		{
			base.BeforeViewModelsRemoved(removedItems);
			DisposeAll(removedItems);
		}

		private static void DisposeAll(IEnumerable<TViewModel> viewModels)
		{
			foreach (var viewModel in viewModels)
			{
				viewModel.Dispose();
			}
		}
	}
}
