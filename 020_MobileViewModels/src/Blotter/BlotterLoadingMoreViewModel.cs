/*
 * Decides whether the loading-more indicator shows. It needs the repository to report more history
 * and the user to have reached the last row. The last-shown index comes from the app view model,
 * which shares the field. Any change to the item list clears the reached-bottom flag, so after new
 * rows arrive the indicator hides until the user scrolls to the new end. Dispose removes all three
 * handlers.
 */
using System;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Mobile.Domain.Blotter;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Blotter
{
	[Export(InstanceKind.PerDependency, "Blotter", typeof(IBlotterLoadingMoreViewModel))]
	public class BlotterLoadingMoreViewModel : ViewModel, IBlotterLoadingMoreViewModel
	{
		private readonly IBlotterItemRepository _blotterItemRepository;
		private readonly ICalculatedField<Boolean> _isLoadingMoreField;
		private readonly IThreadSafeField<Int32> _lastShownItemIndexMutable;
		private Boolean _hasUserScrolledToBottom;

		public BlotterLoadingMoreViewModel(IBlotterItemRepository blotterItemRepository, IThreadSafeField<Int32> lastShownItemIndexMutable)
		{
			this._blotterItemRepository = blotterItemRepository;
			this._lastShownItemIndexMutable = lastShownItemIndexMutable;
			this._isLoadingMoreField = this.CreateCalculatedField(nameof(IsVisible),
				() => this._blotterItemRepository.HasMoreHistory.Value && this._hasUserScrolledToBottom);

			this._lastShownItemIndexMutable.Changed += this.OnLastShownItemIndexChanged;
			this._blotterItemRepository.HasMoreHistory.Invalidated += this.OnBlotterItemRepositoryIsLoadingMoreChanged;
			this._blotterItemRepository.Items.Changed += this.OnBlotterItemRepositoryItemsChanged;
		}

		public Boolean IsVisible => this._isLoadingMoreField.Value;

		private void OnLastShownItemIndexChanged()
		{
			// With 20 items, index 19 or more counts as the bottom. With an empty list the
			// threshold is -1, so even the initial -1 counts.
			if (this._lastShownItemIndexMutable.Get() >= this._blotterItemRepository.Items.Count - 1)
			{
				this._hasUserScrolledToBottom = true;
				this._isLoadingMoreField.Refresh();
			}
		}

		private void OnBlotterItemRepositoryItemsChanged()
		{
			// New or removed items mean the old bottom is no longer the end, so the flag is reset.
			this._hasUserScrolledToBottom = false;
			this._isLoadingMoreField.Refresh();
		}

		private void OnBlotterItemRepositoryIsLoadingMoreChanged()
		{
			this._isLoadingMoreField.Refresh();
		}

		public void Dispose()
		{
			this._blotterItemRepository.HasMoreHistory.Invalidated -= this.OnBlotterItemRepositoryIsLoadingMoreChanged;
			this._lastShownItemIndexMutable.Changed -= this.OnLastShownItemIndexChanged;
			this._blotterItemRepository.Items.Changed -= this.OnBlotterItemRepositoryItemsChanged;
		}
	}
}
