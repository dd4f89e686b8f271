/*
 * Shows a pending order's stop loss or take profit as a chart line that can be selected, dragged
 * and dropped to change it. The constructor builds a price source plus symbol, trade-side and
 * entry-price contexts for the protection, then a validity source over all of these. Price, entry
 * price, validity, state and color are fields recomputed from those sources. The entry-price
 * source is shared with the order's entry-price line, so dragging the order moves this line and
 * re-checks it against the new entry. A drop outside the single-click window modifies the
 * protection; a quick tap resets it.
 */
using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension;
using Common.Domain;
using Common.Domain.Equality;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Protection;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.ViewModels.Threading;
using MvvmCross.Platform.Core;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	public class ChartPendingOrderProtectionViewModel
		: BoundsViewModelBase, IChartProtectionViewModel
	{
		private readonly ICalculatedField<bool> _canModifyProtectionField;
		private readonly ICalculatedField<int> _directionCoefficientField;
		private readonly IEntryPriceContextDisposable _entryPriceContextDisposable;
		private readonly ICalculatedField<double> _entryPriceField;
		private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
		private readonly IPendingOrderProtection _pendingOrderProtection;
		private readonly ICalculatedField<ProtectionColor> _protectionColorField;
		private readonly IProtectionIsValidValueSource _protectionIsValidValueSource;
		private readonly ICalculatedField<double?> _protectionPriceField;
		private readonly IProtectionPriceValueSource _protectionPriceValueSource;

		private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;
		private readonly ICalculatedField<ProtectionViewModelState> _stateField;
		private readonly ISymbolContext _symbolContext;
		private readonly ITradeSideContext _tradeSideContext;
		/// <summary>
		/// Price given by SetDirtyPrice. TouchDown uses it to place a not-yet-existing protection.
		/// </summary>
		private double _dirtyPrice;
		private bool _isSelected;

		/// <summary>
		/// True for SingleClickMilliseconds after each TouchDown. A TouchUp in that window counts
		/// as a tap, not a drop.
		/// </summary>
		private bool _needsToPreventSingleClick;

		public ChartPendingOrderProtectionViewModel(
			IPendingOrderProtection pendingOrderProtection,
			IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
			IPanelContext panelContext,
			IFactory<IProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
			IPendingOrderProtectionDetailsViewModelFactory protectionDetailsViewModelFactory,
			IProtectionViewModelStateCalculator protectionViewModelStateCalculator,
			IPendingOrderProtectionIsValidValueSourceFactory pendingOrderProtectionIsValidValueSourceFactory,
			IProtectionContextFactory protectionContextFactory)
		{
			_pendingOrderProtection = pendingOrderProtection;
			_entryPriceValidatableValueSource = entryPriceValidatableValueSource;
			_protectionPriceValueSource = protectionPriceValueSourceFactory.Create(_pendingOrderProtection);

			_symbolContext = protectionContextFactory.CreateSymbolContext(pendingOrderProtection.Symbol);
			_tradeSideContext = protectionContextFactory.CreateTradeSideContext(pendingOrderProtection);
			_entryPriceContextDisposable = protectionContextFactory.CreateEntryPriceContext(pendingOrderProtection);

			_protectionIsValidValueSource = pendingOrderProtectionIsValidValueSourceFactory.Create(_symbolContext,
				_tradeSideContext,
				_entryPriceContextDisposable, 
				pendingOrderProtection,
				_protectionPriceValueSource);
			
			PanelContext = panelContext;

			_protectionViewModelStateCalculator = protectionViewModelStateCalculator;

			// Creation order matters: _protectionColorField computes its initial value at once
			// through State and CanModifyProtection, so those fields must already exist.
			_directionCoefficientField = CalculatedFields.CreateCalculatedField(this, nameof(DirectionCoefficient), GetDirectionCoefficient);
			_entryPriceField = CalculatedFields.CreateCalculatedField(this, nameof(EntryPrice), GetEntryPrice);
			_protectionPriceField = CalculatedFields.CreateCalculatedField(this, nameof(ProtectionPrice), () => _protectionPriceValueSource.Value);
			_canModifyProtectionField =
				CalculatedFields.CreateCalculatedField(this, nameof(CanModifyProtection), GetCanModifyPropertyValue);
			_stateField = CalculatedFields.CreateCalculatedField(this, nameof(State), GetState);
			_protectionColorField = CalculatedFields.CreateCalculatedField(this, nameof(ProtectionColor),
				GetProtectionColor, GetProtectionColor());

			ProtectionDetails = protectionDetailsViewModelFactory.Create(_pendingOrderProtection, _protectionPriceValueSource);
			ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;

			_protectionPriceValueSource.Invalidated += OnProtectionPriceInvalidated;
			_pendingOrderProtection.Updated += RefreshFieldsAndEntryPriceContext;
			_protectionIsValidValueSource.Invalidated += OnProtectionIsValidInvalidated;
			_entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableInvalidated;
			_entryPriceValidatableValueSource.IsValidValueChanged += RefreshCalculatedFields;
		}

		public bool CanModifyProtection => _canModifyProtectionField.Value;

		public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

		public ProtectionColor ProtectionColor => _protectionColorField.Value;

		public IPanelContext PanelContext { get; }

		public double EntryPrice => _entryPriceField.Value;

		public double? ProtectionPrice => _protectionPriceField.Value;

		public int DirectionCoefficient => _directionCoefficientField.Value;

		public ProtectionViewModelState State => _stateField.Value;

		public IProtectionDetailsViewModel ProtectionDetails { get; }

		/// <summary>
		/// Deselecting drops any dirty price, so an unfinished drag is not kept.
		/// </summary>
		public void SetIsSelected(bool isTradeSelected)
		{
			_isSelected = isTradeSelected;
			_stateField.Refresh();
			_protectionColorField.Refresh();

			if (!isTradeSelected)
			{
				ResetProtectionPrice();
			}
		}

		public void SetDirtyPrice(double dirtyPrice)
		{
			_dirtyPrice = dirtyPrice;
		}

		/// <summary>
		/// Rounded to the symbol's digits, so the dirty value is always a price the symbol can
		/// hold.
		/// </summary>
		public void Scroll(double price)
		{
			var roundedPrice = _pendingOrderProtection.Symbol.DigitsInfo.RoundPrice(price);
			_protectionPriceValueSource.SetDirtyValue(roundedPrice);
		}

		public void CancelScroll()
		{
			ResetProtectionPrice();
		}

		/// <summary>
		/// A tap or a drop that cannot be applied resets the price, and State is refreshed so the
		/// line leaves its dragging state. Only a drop in the NotExistedVisible or Dragging state
		/// goes on to modify the protection.
		/// </summary>
		public void TouchUp()
		{
			
			if (_needsToPreventSingleClick || !CanModifyProtection)
			{
				ResetProtectionPrice();
				_stateField.Refresh();
				return;
			}

			if (_stateField.Value == ProtectionViewModelState.NotExistedVisible || _stateField.Value == ProtectionViewModelState.Dragging)
			{
				OnTouchUpSuccess();
			}
		}

		/// <summary>
		/// async void, so callers do not wait. The flag is cleared after the delay on whatever
		/// context the await resumes on. A second touch inside the window can clear it early.
		/// </summary>
		public async void TouchDown()
		{
			SetDirtyPriceForFakeProtectionIfNeed();
			_stateField.Refresh();
			_protectionColorField.Refresh();
			_needsToPreventSingleClick = true;
			await Task.Delay(ChartProtectionViewModelConstants.SingleClickMilliseconds);
			_needsToPreventSingleClick = false;
		}

		public void ResetProtectionPrice()
		{
			_protectionPriceValueSource.SetDirtyValue(null);
		}

		private void OnProtectionIsValidInvalidated()
		{
			RefreshCalculatedFields();
		}

		/// <summary>
		/// Both the order's entry price and this protection's price must be valid.
		/// </summary>
		private bool GetCanModifyPropertyValue()
		{
			return _entryPriceValidatableValueSource.IsValidValue && _protectionIsValidValueSource.Value;
		}

		private double GetEntryPrice()
		{
			return _entryPriceValidatableValueSource.Value ?? (double) _pendingOrderProtection.EntryPrice;
		}

		private void OnEntryPriceValidatableInvalidated()
		{
			RefreshFieldsAndEntryPriceContext();
		}

		/// <summary>
		/// The entry-price context is updated first, so the validity source built over it sees the
		/// current entry price before the fields are refreshed.
		/// </summary>
		private void RefreshFieldsAndEntryPriceContext()
		{
			UpdateEntryPriceContext();
			RefreshCalculatedFields();
		}

		/// <summary>
		/// Only a selected line with no stored protection price gets the dirty price. This is how a
		/// new protection appears at the pressed position.
		/// </summary>
		private void SetDirtyPriceForFakeProtectionIfNeed()
		{
			if (_isSelected && !_pendingOrderProtection.ProtectionPrice.HasValue)
			{
				_protectionPriceValueSource.SetDirtyValue(_dirtyPrice);
			}
		}

		private void OnTouchUpSuccess()
		{
			// Skips the modify call when the dragged price equals the stored one. After completion
			// the dirty value is cleared, so the line shows the stored price.
			if (_pendingOrderProtection.HasProtectionPriceChanges(_protectionPriceValueSource.Value))
			{
				_pendingOrderProtection.ModifyProtection(_protectionPriceValueSource.Value).ToAsyncAction()
					.OnCompleted(_ => ResetProtectionPrice());
			}
		}

		private void UpdateEntryPriceContext()
		{
			// A dragged entry price, converted to decimal, takes precedence over the order's
			// stored entry price.
			decimal entryPrice = _entryPriceValidatableValueSource.Value.HasValue
				? (decimal) _entryPriceValidatableValueSource.Value.Value
				: _pendingOrderProtection.EntryPrice;

			_entryPriceContextDisposable.Value = new Common.Domain.EntryPrice(entryPrice);
		}

		/// <summary>
		/// NotExistedVisible is checked before validity, so a protection waiting to be created
		/// shows ReadyToCreate even when it cannot be modified yet.
		/// </summary>
		private ProtectionColor GetProtectionColor()
		{
			if (State == ProtectionViewModelState.NotExistedVisible)
			{
				return ProtectionColor.ReadyToCreate;
			}

			if (!CanModifyProtection)
			{
				return ProtectionColor.Disabled;
			}

			return _pendingOrderProtection.TradeSide.ToProtectionColor();
		}

		private void OnProtectionPriceInvalidated()
		{
			RefreshCalculatedFields();
		}

		private ProtectionViewModelState GetState()
		{
			return _protectionViewModelStateCalculator.GetState(_isSelected, _protectionPriceValueSource.Value,
				CanModifyProtection);
		}

		private int GetDirectionCoefficient()
		{
			return _pendingOrderProtection.GetDirectionCoefficient();
		}

		/// <summary>
		/// Order follows dependencies: CanModifyProtection and ProtectionPrice come before State,
		/// and State comes before the color that reads it.
		/// </summary>
		private void RefreshCalculatedFields()
		{
			_directionCoefficientField.Refresh();
			_entryPriceField.Refresh();
			_canModifyProtectionField.Refresh();
			_protectionPriceField.Refresh();
			_stateField.Refresh();
			_protectionColorField.Refresh();
		}

		/// <summary>
		/// Removes every handler added in the constructor and disposes the contexts, details view
		/// model and sources created there.
		/// </summary>
		public override void Dispose()
		{
			_entryPriceValidatableValueSource.IsValidValueChanged -= RefreshCalculatedFields;
			_entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableInvalidated;

			_tradeSideContext.Dispose();
			_symbolContext.DisposeIfDisposable();

			_entryPriceContextDisposable.Dispose();

			_pendingOrderProtection.Updated -= RefreshFieldsAndEntryPriceContext;
			_protectionPriceValueSource.Invalidated -= OnProtectionPriceInvalidated;

			_protectionIsValidValueSource.Invalidated -= OnProtectionIsValidInvalidated;

			ProtectionDetails.Dispose();
			_protectionPriceValueSource.Dispose();
			_protectionIsValidValueSource?.Dispose();

			base.Dispose();
		}
	}
}
