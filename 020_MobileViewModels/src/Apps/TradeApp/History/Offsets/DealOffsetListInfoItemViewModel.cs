/*
 * Shows a deal's offsets as one info row with a header and a list of offset rows that can be
 * opened. The list is a calculated field built from the value getter through the offset factory.
 * IsEmpty follows the list through the field's Changed event, and UpdateValue makes the field
 * recompute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Deals;
using Common.ViewModels.ChangesTracking;
using Common.ViewModels.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Details;

namespace Mobile.ViewModels.Apps.TradeApp.History.Offsets
{
	public class DealOffsetListInfoItemViewModel : ViewModel, IDealOffsetListInfoItemViewModel
	{
		private readonly ICalculatedField<IEnumerable<IDealOffsetViewModel>> _offsetViewModelsField;

		private bool _isEmpty;

		public DealOffsetListInfoItemViewModel(string header, 
			Func<IOffset[]> valueGetter,
			IDealOffsetViewModelsFactory viewModelsFactory)
		{
			Header = header;
			_offsetViewModelsField = CalculatedFields.CreateCalculatedField(this, nameof(OffsetViewModels),
				() => valueGetter()
					.SelectArray(viewModelsFactory.CreateOffsetViewModel));

			_offsetViewModelsField.Changed += UpdateIsEmpty;
			// Called once here so IsEmpty matches the initial list before any Changed event is
			// raised.
			UpdateIsEmpty();
		}

		public void UpdateValue()
		{
			_offsetViewModelsField.Refresh();
		}

		public string Header { get; }

		public IEnumerable<IDealOffsetViewModel> OffsetViewModels => _offsetViewModelsField.Value;

		public bool IsEmpty
		{
			get => _isEmpty;
			private set => SetProperty(ref _isEmpty, value, nameof(IsEmpty));
		}

		private void UpdateIsEmpty()
		{
			IsEmpty = !OffsetViewModels.Any();
		}

		public void Dispose()
		{
			_offsetViewModelsField.Changed -= UpdateIsEmpty;

			// Disposes whatever offset rows the field currently holds.
			OffsetViewModels.DisposeAllDisposable();
		}
	}
}
