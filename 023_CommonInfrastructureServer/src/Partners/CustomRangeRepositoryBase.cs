/*
 * Holds the most recently loaded range of items and tracks whether a load is running and whether a
 * new request may be made. DoRequestItems forwards the range to the item source and marks loading
 * as started. The source's events then either replace the items or simply end loading. Losing
 * readiness clears the items, and every change in readiness or loading raises
 * CanRequestItemsChanged.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Partner;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;
using System;
using System.Collections.Generic;

namespace Common.Infrastructure.Server.Partners
{
	public class CustomRangeRepositoryBase<TDomainObject> : ReadyStatusWrapper
	{
		private readonly IChunkyItemsSourceSource<TDomainObject> _chunkyItemsSourceSource;
		private readonly IRepositoryItemsCollection<TDomainObject> _items;

		private bool _isLoading;

		protected CustomRangeRepositoryBase(ISystemReadyMonitor systemReadyMonitor, IChunkyItemsSourceSource<TDomainObject> chunkyItemsSourceSource, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
			: base(systemReadyMonitor)
		{
			_chunkyItemsSourceSource = chunkyItemsSourceSource;
			_items = repositoryItemsCollectionFactory.Create<TDomainObject>();
			_chunkyItemsSourceSource.ItemsLoaded += OnItemsLoaded;
			_chunkyItemsSourceSource.ItemsLoadingFailed += OnItemsLoadingFailed;
		}

		public bool CanRequestItems => IsReady && !IsLoading;
		public IRepositoryItems<TDomainObject> Items => _items;

		public bool IsLoading
		{
			get { return _isLoading; }
			private set
				{
				// The events fire only on a real change, so assigning the same value twice raises
				// nothing.
				if (_isLoading == value)
				{
					return;
				}

				_isLoading = value;
				IsLoadingChanged.Raise();
				CanRequestItemsChanged.Raise();
			}
		}

		public event Action CanRequestItemsChanged;
		public event Action IsLoadingChanged;

		private void OnItemsLoadingFailed()
		{
			// A failed load keeps the previous items and only ends the loading state.
			IsLoading = false;
		}

		private void OnItemsLoaded(TDomainObject[] items)
		{
			// Each successful load replaces the whole collection rather than merging into it, so
			// after a load the collection holds only the items of the last requested range.
			_items.Clear();
			_items.AddRange(items);
			IsLoading = false;
		}

		protected override void OnBeforeIsReadyChangedRaised()
		{
			if (IsReady == false)
			{
				_items.Clear();
			}

			CanRequestItemsChanged.Raise();
		}

		protected void DoRequestItems(DateTime from, DateTime to)
		{
			_chunkyItemsSourceSource.RequestItems(from, to);
			IsLoading = true;
		}

		public override void Dispose()
		{
			_chunkyItemsSourceSource.Dispose();
			_chunkyItemsSourceSource.ItemsLoaded -= OnItemsLoaded;
			_chunkyItemsSourceSource.ItemsLoadingFailed -= OnItemsLoadingFailed;

			base.Dispose();
		}
	}
}
