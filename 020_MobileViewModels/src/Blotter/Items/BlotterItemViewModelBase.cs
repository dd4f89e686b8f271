/*
 * Base for blotter item view models. It copies the item's id, type and analytic type, and builds a
 * thread-safe view model over the item's time text. OnShown sends the shown analytic event at most
 * once per instance, however often the list reports the row.
 */
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Blotter.Events;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Blotter.Items
{
	public abstract class BlotterItemViewModelBase : ViewModel, IBlotterItemViewModel
	{
		protected readonly String AnalyticItemType;
		protected readonly IAnalyticService AnalyticService;
		/// <summary>
		/// Set after the first tracked event so later OnShown calls do nothing.
		/// </summary>
		private Boolean _isShownAnalyticEventTrackedAlready;

		protected BlotterItemViewModelBase(IBlotterItem blotterItem,
			IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory, IAnalyticService analyticService)
		{
			this.AnalyticService = analyticService;
			this.ItemId = blotterItem.DynamicAndNotUniqueId;
			this.ItemType = blotterItem.ItemType;
			this.AnalyticItemType = blotterItem.AnalyticItemType;
			this.TimeViewModel = blotterTimeValueSourceFactory.Create(blotterItem).ToThreadSafeViewModel();
		}

		protected Int64? ItemId { get; }

		public void OnShown()
		{
			this.TrackShownAnalyticEventIfNeeded();
		}

		public BlotterItemType ItemType { get; }
		public IThreadSafeValueSourceViewModel<String> TimeViewModel { get; }

		private void TrackShownAnalyticEventIfNeeded()
		{
			if (!this._isShownAnalyticEventTrackedAlready)
			{
				this.AnalyticService.Track(new BlotterEventShownAnalyticEvent(this.ItemId, this.AnalyticItemType));
				this._isShownAnalyticEventTrackedAlready = true;
			}
		}

		/// <summary>
		/// Overrides that skip the base call leave TimeViewModel undisposed.
		/// </summary>
		public virtual void Dispose()
		{
			this.TimeViewModel.Dispose();
		}
	}
}
