/*
 * Turns a modified-position blotter item into fixed display text and a position action button. The
 * constructor copies event fields into properties, composes the main message from the modification
 * type, and builds a PositionActionViewModel for the position. This instance owns that child and
 * disposes it. A modification type without wording makes construction throw.
 */
using System;
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Trade;
using Common.ViewModels.Positions;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.ValueSources;

namespace Mobile.ViewModels.Blotter.Items.Trade
{
    public class PositionModifiedItemViewModel : BlotterItemViewModelBase, IPositionModifiedItemViewModel
    {
        #region Constructor

        public PositionModifiedItemViewModel(
            IPositionModifiedBlotterItem item,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IBlotterSizeFormatter blotterSizeFormatter,
            IAnalyticService analyticService,
            IPositionActionViewModelFactory positionActionViewModelFactory)
            : base(item, blotterTimeValueSourceFactory, analyticService)
        {
            _eventInfo = item.EventInfo;
            SymbolName = _eventInfo.SymbolName;
            DirectionText = _eventInfo.TradeSide.ToLocalizedString();
            TakeProfit = _eventInfo.TakeProfit;
            StopLoss = _eventInfo.StopLoss;
            PositionId = _eventInfo.PositionId;
            QuantityValueText = blotterSizeFormatter.FormatAsQuantityString(_eventInfo.Size);
            // Live is the default passed for credentials that give no environment type.
            EnvironmentType = _eventInfo.TraderCredentials.GetEnvironmentTypeOrDefault(EnvironmentType.Live);
            AccountText = _eventInfo.TraderCredentials.GetAccountText();
            // GetMainMessageText reads TradeSide, SymbolName and QuantityValueText, so all three
            // are set before it runs.
            TradeSide = _eventInfo.TradeSide;
            Title = string.Format(MobileStrings._0_PositionModified, SymbolName);
            MainMessageText = GetMainMessageText();
            // The child subscribes to the position repository; Dispose releases it.
            PositionActionViewModel =
                positionActionViewModelFactory.Create(item, _eventInfo.PositionId, _eventInfo.TraderCredentials);
        }

        #endregion Constructor

        #region Fields

        private readonly IPositionModifiedEventInfo _eventInfo;

        #endregion Fields

        #region Properties

        private TradeSide TradeSide { get; }

        public string Title { get; }
        public string MainMessageText { get; }
        public EnvironmentType EnvironmentType { get; }
        public string DirectionText { get; }
        public string AccountText { get; }
        public string SymbolName { get; }
        public string QuantityValueText { get; }
        public double? TakeProfit { get; }
        public double? StopLoss { get; }
        public long PositionId { get; }
        public IPositionActionViewModel PositionActionViewModel { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Volume changes report side, symbol and the new size, and a stop-out reports side, size
        /// and symbol. The argument order differs between the two groups to match each string's
        /// placeholders.
        /// </summary>
        private string GetMainMessageText()
        {
            switch (_eventInfo.PositionModifiedType)
            {
                case PositionModifiedType.VolumeIncreased:
                    return string.Format(MobileStrings.TheSizeOfYour_0_PositionOf_1_WasIncreasedTo_2, TradeSide,
                        SymbolName, QuantityValueText);

                case PositionModifiedType.VolumeDecreased:
                    return string.Format(MobileStrings.TheSizeOfYour_0_PositionOf_1_WasDecreasedTo_2, TradeSide,
                        SymbolName, QuantityValueText);

                // The event's side is shown as the new side. For an event side S, the first
                // placeholder gets S.Invert() and the last gets S.
                case PositionModifiedType.Reversed:
                    return string.Format(MobileStrings.TradeSideOfYour_0_PositionFor_1_Of_2_WasChangedTo_3,
                        TradeSide.Invert(), QuantityValueText, SymbolName, TradeSide);

                case PositionModifiedType.ByStopOut:
                    return string.Format(MobileStrings.Your_0_PositionFor_1_Of_2_WasModifiedBySmartStopOut, TradeSide,
                        QuantityValueText,
                        SymbolName);

                // Any other modification type throws. Because the constructor calls this method,
                // that aborts construction.
                default:
                    throw new ArgumentOutOfRangeException(nameof(PositionModifiedType), _eventInfo.PositionModifiedType, null);
            }
        }

        /// <summary>
        /// Disposes the child first so its repository subscriptions end, then runs the base
        /// disposal.
        /// </summary>
        public override void Dispose()
        {
            PositionActionViewModel.Dispose();

            base.Dispose();
        }

        #endregion Methods
    }
}
