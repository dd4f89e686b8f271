/*
 * Builds the read-only details tab for a position being modified. The tab is a fixed list of
 * label/value rows whose values are lambdas over the current position details view model and a
 * realized-profit view model. Whenever the position updates, its profit changes, it is
 * recalculated, or the server answers with the position's deals, every row re-reads its value. A
 * new position in the context swaps the details view model, detaching and disposing the old one.
 * The constructor's order matters: the details must exist before the server request can use their
 * id, and the rows are built last.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Deals;
using Common.Domain.Equality;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading.Orders;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Deals;
using Common.Infrastructure.Server.Services;
using Common.ViewModels.Filters;
using Common.ViewModels.Positions;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using JetBrains.Annotations;
using Mobile.Domain.Context;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Details;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.TabToolbarItems;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    [Export(InstanceKind.PerDependency, "ModifyPosition", typeof (IModifyPositionDetailsTabViewModel))]
    [UsedImplicitly]
    public class ModifyPositionDetailsTabViewModel : ViewModelWithPropagatedValidation, IModifyPositionDetailsTabViewModel
    {
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly IBuildConfiguration _buildConfiguration;
        /// <summary>
        /// Server request bound to the position id that was current when the constructor ran; its
        /// success handler rebuilds the realized-profit figures.
        /// </summary>
        private readonly IServerRequestWithResult<IPositionDetails> _getPositionDetails;
        private readonly IPositionContext _positionContext;
        private readonly IEnumLocalizationMapper<PositionStatus> _positionStatusLocalizationMapper;
        private readonly IFactory<IPosition, IPositionDetailsViewModel> _positionViewModelFactory;
        private readonly IProfitViewModelFactory _profitViewModelFactory;
        private readonly ITradingAccountInfo _tradingAccountInfo;
        /// <summary>
        /// Replaced on every position-context change; the previous instance is unsubscribed and
        /// disposed first.
        /// </summary>
        private IPositionDetailsViewModel _positionDetails;
        /// <summary>
        /// Stays null until the first successful details response, so the realized rows show null
        /// values until then.
        /// </summary>
        private IProfitViewModel _profitViewModel;

        public ModifyPositionDetailsTabViewModel(
            IFactory<IPosition, IPositionDetailsViewModel> positionViewModelFactory,
            ITradingAccountInfo tradingAccountInfo,
            IPositionDetailsService<IPositionDetails> positionDetailsService,
            IProfitViewModelFactory profitViewModelFactory, IPositionContext positionContext,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider, IBuildConfiguration buildConfiguration,
            IEnumLocalizationMapper<PositionStatus> positionStatusLocalizationMapper)
        {
            _tradingAccountInfo = tradingAccountInfo;
            _profitViewModelFactory = profitViewModelFactory;
            _positionViewModelFactory = positionViewModelFactory;
            _positionContext = positionContext;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;
            _buildConfiguration = buildConfiguration;
            _positionStatusLocalizationMapper = positionStatusLocalizationMapper;
            // Must run before the request below, which reads PositionDetails.PositionId. On this
            // first call PositionDetails is still null, so the unsubscribe step returns at once.
            OnPositionChanged();
            _positionContext.ValueChanged += OnPositionChanged;

            _getPositionDetails = positionDetailsService.GetPositionDetails(PositionDetails.PositionId);
            _getPositionDetails.SuccessWithResult += OnGetPositionDetailsOnSuccessWithResult;

            // ToArray enumerates GetItems once. The swap-free check, the broker flag and the
            // deposit asset names in the labels are fixed from here on. Later refreshes only
            // re-run each row's value lambda through UpdateValue.
            DetailsItems = GetItems().ToArray();
        }

        #region Properties

        public IPositionDetailsViewModel PositionDetails
        {
            get => _positionDetails;
            private set
            {
                _positionDetails = value;
                RaisePropertyChanged(() => PositionDetails);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called on every successful details response; each call replaces the realized-profit
        /// figures, which are built from the returned deals.
        /// </summary>
        private void OnGetPositionDetailsOnSuccessWithResult(IPositionDetails details)
        {
            // The earlier profit view model is disposed before replacement, so repeated responses
            // do not leave old instances alive.
            _profitViewModel?.Dispose();
            _profitViewModel = _profitViewModelFactory.Create(details.Deals);
            UpdateItems();
        }

        /// <summary>
        /// Rows come in fixed groups split by empty rows: identity and times, stop-loss and
        /// take-profit, unrealized figures, realized figures, label and comment. Swap rows drop out
        /// for swap-free accounts, and commission and channel rows drop out when IsElronexBroker
        /// is set.
        /// </summary>
        private IEnumerable<IInfoItemViewModel> GetItems()
        {
            // Read once, so every conditional block below agrees on the same value.
            var isElronexBroker = _buildConfiguration.IsElronexBroker;
            yield return EmptyRowInfoItemViewModel.Instance;
            yield return new TextInfoItemViewModel(MobileStrings.PositionID,
                () => PositionDetails.PositionId);
            yield return new TextInfoItemViewModel(_brokerSpecificStringsProvider.Symbol,
                () => PositionDetails.SymbolName);
            yield return new TextInfoItemViewModel(_brokerSpecificStringsProvider.CurrentQuantity,
                GetQuantityDetails);
            yield return new TextInfoItemViewModel(MobileStrings.CreatedTime,
                () => $"{PositionDetails.OpenDateTime:HH:mm dd.MM.yyyy}");
            yield return new TextInfoItemViewModel(MobileStrings.EntryPrice,
                () => PositionDetails.EntryPrice);
            yield return new TextInfoItemViewModel(MobileStrings.Status,
                () => _positionStatusLocalizationMapper.ToString(PositionDetails.Status),
                InfoItemTextStyleType.PositionStatus);
            // Leverage is shown as a ratio; for example, a leverage of 100 renders as "1:100".
            yield return new TextInfoItemViewModel(MobileStrings.Leverage,
                () => "1:" + _tradingAccountInfo.Leverage);
            yield return new TextInfoItemViewModel(MobileStrings.CurrentDirection,
                () => PositionDetails.TradeSide);
            yield return new TextInfoItemViewModel(MobileStrings.LastModifiedTime,
                () => $"{PositionDetails.LastUpdateDateTime:HH:mm dd.MM.yyyy}");

            yield return EmptyRowInfoItemViewModel.Instance;

            // Shows "-" when no stop-loss is set. The extra lambda feeds the guaranteed-stop-loss
            // marker for this row.
            yield return new TextInfoItemWithGuaranteedStopLossViewModel(MobileStrings.CurrentSL,
                () => PositionDetails.StopLoss.ToStringOrDefault("-"), () => PositionDetails.GuaranteedStopLoss);
            yield return new TextInfoItemViewModel(_brokerSpecificStringsProvider.StopLossDistancePips,
                () => PositionDetails.DistanceInPipsForStopLoss.ToStringOrDefault("-"));
            yield return new TextInfoItemViewModel(MobileStrings.CurrentTP,
                () => PositionDetails.TakeProfit.ToStringOrDefault("-"));
            yield return new TextInfoItemViewModel(_brokerSpecificStringsProvider.TakeProfitDistancePips,
                () => PositionDetails.DistanceInPipsForTakeProfit.ToStringOrDefault("-"));

            yield return EmptyRowInfoItemViewModel.Instance;

            // The unrealized swap row is left out for swap-free accounts; the same check guards
            // the realized swap row below.
            if (!_tradingAccountInfo.IsSwapFree)
            {
                yield return new TextInfoItemViewModel(_brokerSpecificStringsProvider.UnrealizedSwaps,
                    () => PositionDetails.SwapString);
            }

            if (!isElronexBroker)
            {
                yield return new TextInfoItemViewModel(MobileStrings.UnrealizedBrokerCommission,
                    () => PositionDetails.UnrealizedCommissionsViewModel.BrokerCommissionString);
                yield return new TextInfoItemViewModel(MobileStrings.UnrealizedMirroringCommission,
                    () => PositionDetails.UnrealizedCommissionsViewModel.FollowerCommissionString);
                yield return new TextInfoItemViewModel(MobileStrings.UnrealizedPartnerCommission,
                    () => PositionDetails.UnrealizedCommissionsViewModel.PartnerCommissionString);
            }

            // The deposit asset name is captured when the label is built. If there is no deposit
            // asset, the null name is formatted as an empty string.
            yield return new TextInfoItemViewModel(
                string.Format(MobileStrings.GrossUnrealized_0, _tradingAccountInfo.GetDepositAssetOrNull()?.Name),
                () => PositionDetails.GrossProfitString);
            yield return new TextInfoItemViewModel(
                string.Format(MobileStrings.NetUnrealized_0, _tradingAccountInfo.GetDepositAssetOrNull()?.Name),
                () => PositionDetails.NetProfitString);

            yield return EmptyRowInfoItemViewModel.Instance;

            if (!_tradingAccountInfo.IsSwapFree)
            {
                // Realized rows read _profitViewModel lazily through null-conditional access, so
                // they tolerate it being absent or replaced between refreshes.
                yield return new TextInfoItemViewModel(_brokerSpecificStringsProvider.RealizedSwaps,
                    () => _profitViewModel?.Swap);
            }

            if (!isElronexBroker)
            {
                yield return new TextInfoItemViewModel(MobileStrings.RealizedBrokerCommission,
                    () => _profitViewModel?.BrokerCommission);
                yield return new TextInfoItemViewModel(MobileStrings.RealizedMirroringCommission,
                    () => _profitViewModel?.FollowerCommission);
                yield return new TextInfoItemViewModel(MobileStrings.RealizedPartnerCommissions,
                    () => _profitViewModel?.PartnerCommission);
            }

            yield return new TextInfoItemViewModel(
                string.Format(MobileStrings.GrossRealized_0, _tradingAccountInfo.GetDepositAssetOrNull()?.Name),
                () => _profitViewModel?.GrossProfit);
            yield return new TextInfoItemViewModel(
                string.Format(MobileStrings.NetRealized_0, _tradingAccountInfo.GetDepositAssetOrNull()?.Name),
                () => _profitViewModel?.NetProfit);

            yield return EmptyRowInfoItemViewModel.Instance;

            // Missing label, comment or channel values render as "-".
            yield return new TextInfoItemViewModel(MobileStrings.Label,
                () => PositionDetails.Label.ToValueOrDefault("-"));
            yield return new TextInfoItemViewModel(MobileStrings.Comment,
                () => PositionDetails.Comment.ToValueOrDefault("-"));

            if (!isElronexBroker)
            {
                yield return new TextInfoItemViewModel(MobileStrings.Channel,
                    () => PositionDetails.Channel.ToValueOrDefault("-"));
            }

            yield return EmptyRowInfoItemViewModel.Instance;
        }

        /// <summary>
        /// Refreshes every row, empty separators included. It is the shared handler for all
        /// position and profit notifications.
        /// </summary>
        private void UpdateItems()
        {
            foreach (var detailsItem in DetailsItems)
            {
                detailsItem.UpdateValue();
            }
        }

        /// <summary>
        /// Handles both the initial position and every later context change. The factory's result
        /// must implement INotifyUpdated, because it is cast to that interface to subscribe to
        /// Updated.
        /// </summary>
        private void OnPositionChanged()
        {
            UnsubscribeAndDisposePositionDetails();
            PositionDetails = _positionViewModelFactory.Create(_positionContext.Value);
            ((INotifyUpdated)PositionDetails).Updated += UpdateItems;
            PositionDetails.ProfitChanged += UpdateItems;
            PositionDetails.Recalculated += UpdateItems;
        }

        /// <summary>
        /// Supplies the current-quantity row. When Stake has a value, the row shows the stake
        /// followed by the deposit asset's display name. Otherwise it shows QuantityString,
        /// treating null as empty, plus the volume unless the account is fake spread betting. For
        /// example, QuantityString "1" with Volume 1000 gives "1 (1,000.00 &lt;units&gt;)" under an
        /// English number format.
        /// </summary>
        private object GetQuantityDetails()
        {
            var stake = $"{PositionDetails.Stake} {_tradingAccountInfo.GetDepositAssetOrNull()?.DisplayName}";
            var quantityString = PositionDetails.QuantityString ?? "";
            if (!_tradingAccountInfo.IsFakeSpreadBetting)
            {
                quantityString +=
                    $" ({PositionDetails.Volume:n2} {PositionDetails.Symbol.MeasurementUnits})";
            }

            // Both strings are built on every call, but only one is returned, chosen by whether
            // Stake has a value.
            return PositionDetails.Stake.HasValue ? stake : quantityString;
        }

        /// <summary>
        /// Detaches all three handlers subscribed in OnPositionChanged before disposing, so a
        /// disposed details object can no longer trigger row refreshes.
        /// </summary>
        private void UnsubscribeAndDisposePositionDetails()
        {
            // Null only before the first OnPositionChanged call.
            if (PositionDetails == null)
            {
                return;
            }

            ((INotifyUpdated)PositionDetails).Updated -= UpdateItems;
            PositionDetails.ProfitChanged -= UpdateItems;
            PositionDetails.Recalculated -= UpdateItems;
            PositionDetails.Dispose();
        }

        #endregion

        #region ViewModelBase

        /// <summary>
        /// Event sources are detached first so that no refresh can run during teardown. After that,
        /// the position details, the profit view model and finally the rows are disposed.
        /// </summary>
        public override void Dispose()
        {
            _positionContext.ValueChanged -= OnPositionChanged;
            _getPositionDetails.SuccessWithResult -= OnGetPositionDetailsOnSuccessWithResult;
            UnsubscribeAndDisposePositionDetails();
            _profitViewModel?.Dispose();
            foreach (var viewModel in DetailsItems)
            {
                // Rows that are not disposable, such as the shared empty-row instance, are skipped
                // by DisposeIfDisposable.
                viewModel.DisposeIfDisposable();
            }

            base.Dispose();
        }

        #endregion

        #region IAnalyticIdProvider

        /// <summary>
        /// Fixed screen id used for analytics, regardless of which position is shown.
        /// </summary>
        public string AnalyticScreenId { get; } = "ModifyPositionDetails";

        #endregion

        #region TabViewModelBase

        /// <summary>
        /// Starts empty; nothing in this class adds toolbar items.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            new List<IToolbarItemViewModel>();

        public string Title { get; } = MobileStrings.Details;

        public IInfoItemViewModel[] DetailsItems { get; }

        /// <summary>
        /// This tab never shows an info message.
        /// </summary>
        public string TabInfoMessage => null;

        #endregion
    }
}
