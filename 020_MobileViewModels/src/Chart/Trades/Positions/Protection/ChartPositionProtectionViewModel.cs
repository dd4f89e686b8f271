/*
 * Drives one stop-loss or take-profit line of a position on the chart. Its displayed values are
 * calculated fields that refresh whenever the protection updates, the spot price changes, or the
 * price and entry-price sources invalidate. Touch handling follows a fixed sequence: TouchDown may
 * place a placeholder price and opens a short single-click window, Scroll stores a rounded dirty
 * price, and TouchUp either discards that dirty price or sends a modify command. The dirty price
 * is cleared again on cancel, on a change of selection, and when that command completes. Dispose
 * removes every subscription made in the constructor and disposes the objects created here.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Common.Domain.Extensions;
using Common.Domain.Trading;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Core.Container;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.Domain.Context;
using Mobile.Domain.Protection;
using Common.Domain.Promises;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    public class ChartPositionProtectionViewModel : BoundsViewModelBase, IChartProtectionViewModel
    {
        private readonly ICalculatedField<bool> _canModifyProtectionField;
        private readonly ICalculatedField<int> _directionCoefficientField;
        private readonly ICalculatedField<double> _entryPriceField;
        private readonly IEntryPriceValidatableValueSource _entryPriceValidatableValueSource;
        private readonly IPositionProtection _positionProtection;
        private readonly IProtectionAdditionDetector _protectionAdditionDetector;
        private readonly ICalculatedField<ProtectionColor> _protectionColorField;
        private readonly IProtectionIsValidValueSource _protectionIsValidValueSource;
        private readonly ICalculatedField<double?> _protectionPriceField;
        private readonly IProtectionPriceValueSource _protectionPriceValueSource;
        private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;
        private readonly ICalculatedField<ProtectionViewModelState> _stateField;
        private readonly ISymbolContext _symbolContext;
        private readonly ITradeSideContext _tradeSideContext;
        /// <summary>
        /// Placeholder price supplied from outside through SetDirtyPrice; it is used only when the
        /// line is selected and no protection price exists yet.
        /// </summary>
        private double _dirtyPrice;
        private bool _isSelected;
        /// <summary>
        /// True for SingleClickMilliseconds after each TouchDown; a TouchUp inside that window
        /// counts as a tap and the dragged price is discarded.
        /// </summary>
        private bool _needsToPreventSingleClick;

        public ChartPositionProtectionViewModel(IPositionProtection positionProtection,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource,
            IPanelContext panelContext,
            IFactory<IProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
            IPositionProtectionDetailsViewModelFactory positionProtectionDetailsViewModelFactory,
            IProtectionViewModelStateCalculator protectionViewModelStateCalculator,
            IPositionProtectionIsValidValueSourceFactory positionProtectionIsValidValueSourceFactory,
            IProtectionContextFactory protectionContextFactory,
            IProtectionAdditionDetector protectionAdditionDetector)
        {
            _positionProtection = positionProtection;
            _entryPriceValidatableValueSource = entryPriceValidatableValueSource;
            // Created per instance to hold the dirty price during a drag on top of the stored
            // protection price, and disposed in Dispose.
            _protectionPriceValueSource = protectionPriceValueSourceFactory.Create(_positionProtection);
            _symbolContext = protectionContextFactory.CreateSymbolContext(positionProtection.Symbol);
            _tradeSideContext = protectionContextFactory.CreateTradeSideContext(positionProtection);
            _protectionIsValidValueSource = positionProtectionIsValidValueSourceFactory.Create(_symbolContext, _tradeSideContext,  positionProtection, _protectionPriceValueSource);
            PanelContext = panelContext;
            _protectionViewModelStateCalculator = protectionViewModelStateCalculator;
            _protectionAdditionDetector = protectionAdditionDetector;

            // This subscription and the two after it are mirrored one for one in Dispose.
            _positionProtection.Updated += RefreshCalculatedFields;
            ((IValueSource<double?>)_protectionPriceValueSource).Invalidated += OnProtectionPriceInvalidated;
            _positionProtection.Position.SpotPriceChanged += RefreshCalculatedFields;

            _directionCoefficientField =
                CalculatedFields.CreateCalculatedField(this, nameof(DirectionCoefficient),
                    GetDirectionCoefficient);

            _entryPriceField = CalculatedFields.CreateCalculatedField(this, nameof(EntryPrice),
                GetEntryPrice);


            _protectionPriceField = CalculatedFields.CreateCalculatedField(this, nameof(ProtectionPrice),
                () => _protectionPriceValueSource.Value);

            _canModifyProtectionField = CalculatedFields.CreateCalculatedField(this, nameof(CanModifyProtection),
                () => _protectionIsValidValueSource.Value);

            _stateField = CalculatedFields.CreateCalculatedField(this, nameof(State), GetState);

            // The initial value is computed right away, so the state and can-modify fields it
            // reads must already exist, which is why this field is created after them.
            _protectionColorField =
                CalculatedFields.CreateCalculatedField(this, nameof(ProtectionColor), GetProtectionColor, GetProtectionColor());

            ProtectionDetails =
                positionProtectionDetailsViewModelFactory.Create(_positionProtection, _protectionPriceValueSource);

            ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;

            // Entry-price invalidation refreshes only the entry price field, not the full set.
            _entryPriceValidatableValueSource.Invalidated += OnEntryPriceValidatableInvalidated;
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
        /// After refreshing state and color for the new selection, any dirty price is dropped so
        /// the line shows the stored price again.
        /// </summary>
        public void SetIsSelected(bool isTradeSelected)
        {
            _isSelected = isTradeSelected;
            _stateField.Refresh();
            _protectionColorField.Refresh();

            ResetProtectionPrice();
        }

        public void SetDirtyPrice(double dirtyPrice)
        {
            _dirtyPrice = dirtyPrice;
        }

        /// <summary>
        /// The raw touch price is rounded with the symbol's DigitsInfo before being stored as the
        /// dirty value, so the line snaps to valid prices while dragging.
        /// </summary>
        public void Scroll(double price)
        {
            double? roundedPrice = _positionProtection.Symbol.DigitsInfo.RoundPrice(price);
            _protectionPriceValueSource.SetDirtyValue(roundedPrice);
        }

        public void CancelScroll()
        {
            ResetProtectionPrice();
        }

        /// <summary>
        /// A quick tap or a protection that cannot be modified cancels the drag: the dirty price is
        /// cleared and the state recomputed.
        /// </summary>
        public void TouchUp()
        {
            if (_needsToPreventSingleClick || !CanModifyProtection
            )
            {
                ResetProtectionPrice();
                _stateField.Refresh();
                return;
            }

            // Only these two states submit a change; in any other state the touch-up does nothing.
            if (_stateField.Value == ProtectionViewModelState.NotExistedVisible ||
                _stateField.Value == ProtectionViewModelState.Dragging)
            {
                OnTouchUpSuccess();
            }
        }

        /// <summary>
        /// The placeholder price is set before the refresh so the new state and color already see
        /// it.
        /// </summary>
        public async void TouchDown()
        {
            SetDirtyPriceForFakeProtectionIfNeed();

            _stateField.Refresh();
            _protectionColorField.Refresh();

            _needsToPreventSingleClick = true;
            // The flag is cleared only after the delay, so a TouchUp arriving within this many
            // milliseconds of the TouchDown is treated as a tap.
            await Task.Delay(ChartProtectionViewModelConstants.SingleClickMilliseconds);
            _needsToPreventSingleClick = false;
        }

        public void ResetProtectionPrice()
        {
            _protectionPriceValueSource.SetDirtyValue(null);
        }

        /// <summary>
        /// When the validatable source has no value, falls back to the protection's own entry price
        /// cast to double.
        /// </summary>
        private double GetEntryPrice()
        {
            double? entryPrice = _entryPriceValidatableValueSource.Value;

            if (entryPrice == null)
            {
                return (double) _positionProtection.EntryPrice;
            }

            return entryPrice.Value;
        }

        private void OnEntryPriceValidatableInvalidated()
        {
            _entryPriceField.Refresh();
        }

        /// <summary>
        /// Only for a selected line with no stored protection price, so touching it shows a
        /// placeholder at _dirtyPrice instead of nothing.
        /// </summary>
        private void SetDirtyPriceForFakeProtectionIfNeed()
        {
            if (_isSelected && _positionProtection.ProtectionPrice == null)
            {
                _protectionPriceValueSource.SetDirtyValue(_dirtyPrice);
            }
        }

        /// <summary>
        /// Reads the current, possibly dirty, price; when it does not differ from the stored
        /// protection, nothing is sent.
        /// </summary>
        private void OnTouchUpSuccess()
        {
            double? price = _protectionPriceValueSource.Value;

            if (!_positionProtection.HasProtectionPriceChanges(price))
            {
                return;
            }

            var tradeCommand = _positionProtection.ModifyProtection(price);

            // The dirty price is reset when the command completes, whatever its result, so the
            // line then follows the stored price.
            tradeCommand.ToAsyncAction()
                .OnCompleted(result =>
                {
                    ResetProtectionPrice();
                });
            
            // The same command, protection and price are handed to the addition detector, which
            // observes the command.
            _protectionAdditionDetector.ObserveTradeCommand(tradeCommand, _positionProtection, price);
        }

        /// <summary>
        /// NotExistedVisible gives ReadyToCreate; otherwise a modifiable protection takes its trade
        /// side's accent and any other gets Disabled.
        /// </summary>
        private ProtectionColor GetProtectionColor()
        {
            if (State == ProtectionViewModelState.NotExistedVisible)
            {
                return ProtectionColor.ReadyToCreate;
            }

            return CanModifyProtection ? _positionProtection.TradeSide.ToProtectionColor() : ProtectionColor.Disabled;
        }

        private void OnProtectionPriceInvalidated()
        {
            RefreshCalculatedFields();
        }

        /// <summary>
        /// State depends on selection, the current (possibly dirty) protection price and whether
        /// modification is allowed.
        /// </summary>
        private ProtectionViewModelState GetState()
        {
            return _protectionViewModelStateCalculator.GetState(_isSelected, _protectionPriceValueSource.Value,
                CanModifyProtection);
        }

        private int GetDirectionCoefficient()
        {
            return _positionProtection.GetDirectionCoefficient();
        }

        /// <summary>
        /// Ordered so that the fields read by state and color are refreshed before them, with color
        /// last because it reads State.
        /// </summary>
        private void RefreshCalculatedFields()
        {
            _directionCoefficientField.Refresh();
            _entryPriceField.Refresh();
            _protectionPriceField.Refresh();
            _canModifyProtectionField.Refresh();
            _stateField.Refresh();
            _protectionColorField.Refresh();
        }

        /// <summary>
        /// Unsubscribes from each event hooked in the constructor, disposes the contexts, details,
        /// price source and validity source created for this instance, and then runs the base
        /// disposal.
        /// </summary>
        public override void Dispose()
        {
            _entryPriceValidatableValueSource.Invalidated -= OnEntryPriceValidatableInvalidated;
            _tradeSideContext.Dispose();
            _symbolContext.DisposeIfDisposable();
            _positionProtection.Updated -= RefreshCalculatedFields;
            ((IValueSource<double?>)_protectionPriceValueSource).Invalidated -= OnProtectionPriceInvalidated;
            _positionProtection.Position.SpotPriceChanged -= RefreshCalculatedFields;
            ProtectionDetails.Dispose();
            _protectionPriceValueSource.Dispose();
            _protectionIsValidValueSource?.Dispose();

            base.Dispose();
        }
    }
}
