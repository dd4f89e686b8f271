using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Deals;
using Common.Domain.Time;
using Common.Domain.Trade;
using Common.Domain.Trading.Deals;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.ViewModels.Formatting;
using Common.ViewModels.Services.AssetClass;
using Common.ViewModels.Extensions;
using Common.ViewModels.TradeWatch.Deals;
using Common.ViewModels.UserTimeOffset;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Details;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Main;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Services;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
#if !MONOANDROID
	[Export(InstanceKind.PerDependency, typeof(IDealDetailsViewModel), typeof(DealDetailsViewModel))]
#endif
	public class DealDetailsViewModel : PageViewModel<DealDetailsViewModelParameters>, IDealDetailsViewModel
	{
		private readonly IAssetClassSettingsService _assetClassSettingsService;
		private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
		private readonly IBuySellViewModelFactory _buySellViewModelFactory;
		private readonly IDealByIdService<IDeal> _dealByIdService;
		private readonly IDealDetailsCommissionAndProfitLossItemsProvider _dealDetailsCommissionAndProfitLossItemsProvider;
		private readonly IDealOffsetsRequester _dealOffsetsRequester;
		private readonly IDealOffsetViewModelsFactory _dealOffsetViewModelsFactory;
		private readonly IDealSizeFormatService _dealSizeFormatService;
		private readonly IDepthSnapshotService _depthSnapshotService;
		private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
		private readonly ILightDealRepository _lightDealRepository;
		private readonly IMoneyFormatter _moneyFormatter;
		private readonly ITradingAccountInfo _tradingAccountInfo;
		private readonly IUserOffsetPostfixService _userOffsetPostfixService;
		private readonly IUserTimeService _userTimeService;

		[CanBeNull]
		private DealOffsetListInfoItemViewModel _closedByDealsListInfoItemViewModel;
		[CanBeNull]
		private DealOffsetListInfoItemViewModel _closingDealsListInfoItemViewModel;
		private IFrontendClosingLightDeal _closingLightDeal;
		private IDeal _deal;
		private IInfoItemViewModel[] _detailsItems;

		private IOffset[] _closedByOffsets = new IOffset[0];
		private IOffset[] _closingOffsets = new IOffset[0];
		private TextInfoItemViewModel _spotPriceViewModel;
		private string _title;
		private bool _isNeedToShowSpinner = true;


		public DealDetailsViewModel(IDealByIdService<IDeal> dealByIdService,
			IUserTimeService userTimeService,
			IAssetClassSettingsService assetClassSettingsService,
			IDepthSnapshotService depthSnapshotService,
			IBuySellViewModelFactory buySellViewModelFactory,
			IMoneyFormatter moneyFormatter,
			IUserOffsetPostfixService userOffsetPostfixService,
			ITradingAccountInfo tradingAccountInfo,
			IDealOffsetsRequester dealOffsetsRequester,
			IDealOffsetViewModelsFactory dealOffsetViewModelsFactory,
			ILightDealRepository lightDealRepository,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
			IElronexBuildConfiguration elronexBuildConfiguration,
			IDealSizeFormatService dealSizeFormatService,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IDealDetailsCommissionAndProfitLossItemsProvider dealDetailsCommissionAndProfitLossItemsProvider)
			: base(mainThreadDispatcher, privateCancellationTokenFactory)
		{
			_dealByIdService = dealByIdService;
			_userTimeService = userTimeService;
			_assetClassSettingsService = assetClassSettingsService;
			_depthSnapshotService = depthSnapshotService;
			_buySellViewModelFactory = buySellViewModelFactory;
			_moneyFormatter = moneyFormatter;
			_userOffsetPostfixService = userOffsetPostfixService;
			_tradingAccountInfo = tradingAccountInfo;
			_dealOffsetsRequester = dealOffsetsRequester;
			_dealOffsetViewModelsFactory = dealOffsetViewModelsFactory;
			_lightDealRepository = lightDealRepository;
			_brokerSpecificStringsProvider = brokerSpecificStringsProvider;
			_dealSizeFormatService = dealSizeFormatService;
			_dealDetailsCommissionAndProfitLossItemsProvider = dealDetailsCommissionAndProfitLossItemsProvider;
			_elronexBuildConfiguration = elronexBuildConfiguration;
		}

		public bool IsNeedToShowSpinner
		{
			get { return _isNeedToShowSpinner; }
			private set
			{
				_isNeedToShowSpinner = value;
				RaisePropertyChanged(nameof(IsNeedToShowSpinner));
			}
		}

		public IInfoItemViewModel[] DetailsItems
		{
			get { return _detailsItems; }
			private set { this.SetProperty(ref _detailsItems, value); }
		}

		public override string Title
		{
			get { return _title; }
		}

		public override string AnalyticScreenId
		{
			get { return "DealDetails"; }
		}

		private IEnumerable<IInfoItemViewModel> CreateInfoItems()
		{
			ISymbol symbolModel = _deal.Symbol;
			bool isSpreadBettingAccount = _tradingAccountInfo.TraderAccountType == AccountType.SpreadBetting;
			bool isFakeSpreadBettingAccount = _tradingAccountInfo.IsFakeSpreadBetting;
			bool isElronexBroker = _elronexBuildConfiguration.IsElronexBroker;

			return CreateCommonItems(symbolModel, isElronexBroker)
				.Concat(CreateQuantityItems(symbolModel, isSpreadBettingAccount, isFakeSpreadBettingAccount, isElronexBroker))
				.Concat(CreatePriceItems(symbolModel, isElronexBroker))
				.Concat(CreateBuySellItems(isSpreadBettingAccount, isElronexBroker))
				.Concat(CreateTimeItems(isElronexBroker))
				.Concat(_dealDetailsCommissionAndProfitLossItemsProvider.CreateItems(_deal));
		}

		private IEnumerable<IInfoItemViewModel> CreateCommonItems(ISymbol symbol, bool isElronexBroker)
		{
			yield return CreateTitleItemViewModel(symbol.Description);

			yield return CreateInfoItemViewModel(MobileStrings.DealID, () => string.Format(UniversalStrings.DID0, _deal.Id), InfoItemTextStyleType.Plain);

			yield return CreateInfoItemViewModel(MobileStrings.Status, () => _deal.DealStatus, InfoItemTextStyleType.DealStatus);

			_closedByDealsListInfoItemViewModel = CreateDealOffsetListInfoItemViewModel(MobileStrings.ClosedBy, () => _closedByOffsets);
			_closingDealsListInfoItemViewModel = CreateDealOffsetListInfoItemViewModel(MobileStrings.Closing, () => _closingOffsets);

			yield return _closedByDealsListInfoItemViewModel;
			yield return _closingDealsListInfoItemViewModel;

			yield return CreateInfoItemViewModel(MobileStrings.RequestingOrder, () => string.Format(UniversalStrings.OID0, _deal.OrderId), InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(MobileStrings.ResultingPosition, () => string.Format(UniversalStrings.PID0, _deal.PositionId), InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(MobileStrings.PositionImpact, () => PositionImpactLocalizationConverter.Convert(_deal.PositionImpact), InfoItemTextStyleType.Plain);

			if (!isElronexBroker)
			{
				yield return CreateInfoItemViewModel(MobileStrings.Channel, () => _deal.Channel, InfoItemTextStyleType.Plain);
			}

			yield return CreateInfoItemViewModel(MobileStrings.Label, () => _deal.Label, InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(MobileStrings.Comment, () => _deal.Comment, InfoItemTextStyleType.Plain);

			yield return EmptyRowInfoItemViewModel.Instance;
		}

		private IEnumerable<IInfoItemViewModel> CreateQuantityItems(ISymbol symbolModel, bool isSpreadBettingAccount, bool isFakeSpreadBettingAccount, bool isElronexBroker)
		{
			AssetClassTradingMode tradingMode = _assetClassSettingsService.GetSettings(symbolModel.AssetClass).TradingMode;

			yield return CreateInfoItemViewModel(_brokerSpecificStringsProvider.Symbol, () => symbolModel.Name, InfoItemTextStyleType.Plain);

			string requestedSizeTitle;
			string openingSizeTitle;
			string filledSizeTitle;
			switch (tradingMode)
			{
				case AssetClassTradingMode.FakeSpreadBetting:
				case AssetClassTradingMode.Lots:
					requestedSizeTitle = _brokerSpecificStringsProvider.RequestedQuantity;
					openingSizeTitle = _brokerSpecificStringsProvider.OpeningQuantity;
					filledSizeTitle = _brokerSpecificStringsProvider.FilledQuantity;
					break;
				case AssetClassTradingMode.Units:
					requestedSizeTitle = _brokerSpecificStringsProvider.RequestedVolume;
					openingSizeTitle = _brokerSpecificStringsProvider.OpeningVolume;
					filledSizeTitle = _brokerSpecificStringsProvider.FilledVolume;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}

			yield return CreateInfoItemViewModel(requestedSizeTitle, () => _dealSizeFormatService.FormatSize(_deal.RequestedSize, symbolModel), InfoItemTextStyleType.Plain);

			yield return CreateInfoItemViewModel(openingSizeTitle, () =>
			{
				Size size = _deal.OpeningSize;
				size = size.IsZero ? null : size;
				return _dealSizeFormatService.FormatSize(size, symbolModel);
			}, InfoItemTextStyleType.Plain);

			if (!isSpreadBettingAccount && !isElronexBroker && !isFakeSpreadBettingAccount)
			{
				yield return CreateInfoItemViewModel(MobileStrings.DealDetails_ClosingUSDVolume, () => _moneyFormatter.FormatWithPrefixAsSign(_deal.ClosedUsdVolume, "USD"), InfoItemTextStyleType.Plain);
			}
			yield return CreateInfoItemViewModel(MobileStrings.DealDetails_OpeningDirection, () => TradeSideToStringConverter.Convert(_deal.OpeningTradeSide), InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(MobileStrings.DealDetails_ClosingDirection, () => TradeSideToStringConverter.Convert(_deal.ClosingTradeSide), InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(filledSizeTitle, () => _dealSizeFormatService.FormatSize(_deal.FilledSize, symbolModel), InfoItemTextStyleType.Plain);

			if (!isSpreadBettingAccount && !isElronexBroker && !isFakeSpreadBettingAccount)
			{
				yield return CreateInfoItemViewModel(MobileStrings.FilledUSDVolume, () => _moneyFormatter.FormatWithPrefixAsSign(_deal.FilledUsdVolume, "USD"), InfoItemTextStyleType.Plain);
			}

			yield return EmptyRowInfoItemViewModel.Instance;
		}

		private IEnumerable<IInfoItemViewModel> CreatePriceItems(ISymbol symbol, bool isElronexBroker)
		{
			yield return CreateInfoItemViewModel(MobileStrings.EntryPrice, () => _closingLightDeal == null ? "-" : _closingLightDeal.EntryPrice.ToQuote(symbol.DigitsInfo).GetFormattedPriceOrDefault("-"), InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(MobileStrings.OpeningPrice, () => _deal.OpeningSize.IsZero ? "-" : _deal.ExecutionPrice.GetFormattedPriceOrDefault("-"), InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(MobileStrings.ClosingPrice, () => _deal.IsClosing ? _deal.ExecutionPrice.GetFormattedPriceOrDefault("-") : "-", InfoItemTextStyleType.Plain);

			if (!isElronexBroker)
			{
				_spotPriceViewModel = CreateInfoItemViewModel(_brokerSpecificStringsProvider.SpotPrice, () => _deal.SpotRate.ToQuote(symbol.DigitsInfo).GetFormattedPriceOrDefault("-"), InfoItemTextStyleType.Plain);
				yield return _spotPriceViewModel;
			}

			yield return EmptyRowInfoItemViewModel.Instance;
		}

		private IEnumerable<IInfoItemViewModel> CreateBuySellItems(bool isSpreadBettingAccount, bool isElronexBroker)
		{
			var buySellViewModel = _buySellViewModelFactory.Create(_deal);
			if (isSpreadBettingAccount || isElronexBroker)
			{
				yield break;
			}

			yield return CreateInfoItemViewModel(MobileStrings.ClientBuys, () => _moneyFormatter.FormatWithPrefixAsSign(buySellViewModel.BuyVolume, buySellViewModel.BuySymbol), InfoItemTextStyleType.Plain);
			yield return CreateInfoItemViewModel(MobileStrings.ClientSells, () => _moneyFormatter.FormatWithPrefixAsSign(buySellViewModel.SellVolume, buySellViewModel.SellSymbol), InfoItemTextStyleType.Plain);

			yield return EmptyRowInfoItemViewModel.Instance;
		}

		private IEnumerable<IInfoItemViewModel> CreateTimeItems(bool isElronexBroker)
		{
			if (!isElronexBroker)
			{
				yield return CreateInfoItemViewModel(MobileStrings.MatchingTime, () => _userTimeService.UtcToUserTime(_deal.CreateTime).ConvertDateTimeToStringWithUtc(_userOffsetPostfixService), InfoItemTextStyleType.Plain);
			}

			yield return CreateInfoItemViewModel(MobileStrings.OpeningTime, () => _userTimeService.UtcToUserTime(_closingLightDeal?.PositionOpenTime ?? _deal.ExecutionTime).ConvertDateTimeToStringWithUtc(_userOffsetPostfixService), InfoItemTextStyleType.Plain);
			if (!isElronexBroker)
			{
				yield return CreateInfoItemViewModel(MobileStrings.DealDetails_ExecutionTime_ms, () => Math.Truncate((_deal.ExecutionTime - _deal.CreateTime).TotalMilliseconds), InfoItemTextStyleType.Plain);
			}
			yield return CreateInfoItemViewModel(MobileStrings.ClosingTime, () => _userTimeService.UtcToUserTime(_deal.IsClosing ? _deal.ExecutionTime : default(DateTime?)).ConvertDateTimeToStringWithUtc(_userOffsetPostfixService), InfoItemTextStyleType.Plain);

			yield return EmptyRowInfoItemViewModel.Instance;
		}

		private DealOffsetListInfoItemViewModel CreateDealOffsetListInfoItemViewModel(string header, Func<IOffset[]> valueGetter)
		{
			return new DealOffsetListInfoItemViewModel(header, valueGetter, _dealOffsetViewModelsFactory);
		}

		private static TextInfoItemViewModel CreateInfoItemViewModel(string header, Func<object> valueGetter, InfoItemTextStyleType textStyleType = InfoItemTextStyleType.Plain)
		{
			return new TextInfoItemViewModel(header, valueGetter, textStyleType);
		}

		private static TitleItemViewModel CreateTitleItemViewModel(string title)
		{
			return new TitleItemViewModel(title);
		}

		protected override async Task InitializeAsync(DealDetailsViewModelParameters parameters, IPublicCancellationToken cancellationToken)
		{
			await base.InitializeAsync(parameters, cancellationToken);

			long dealId = parameters.DealId;

			_title = string.Format(UniversalStrings.DID0, dealId);
			RaisePropertyChanged(nameof(Title));

			await GetLightDealById(dealId, cancellationToken);

			if (!await GetDealById(dealId, cancellationToken))
			{
				IsNeedToShowSpinner = false;
				return;
			}

			await _dealOffsetsRequester.RequestDealOffsetList(dealId)
				.OnSuccess(OnOffsetsReceived)
				.AsTaskWithoutException();

			DetailsItems = CreateInfoItems().ToArray();

			IsNeedToShowSpinner = false;
		}

		private async Task GetLightDealById(long dealId, IPublicCancellationToken cancellationToken)
		{
			await _lightDealRepository
				.GetDealByIdAsync(dealId, cancellationToken.SystemThreadingToken)
				.OnSuccess(OnGetLightDealSucceed);
		}

		private async Task<bool> GetDealById(long dealId, IPublicCancellationToken cancellationToken)
		{
			GetEntityResult<IDeal> result = await _dealByIdService.GetEntity(dealId)
				.AsTaskWithoutException(cancellationToken);

			if (!result.Succeed)
			{
				return false;
			}

			_deal = result.Entity;
			_deal.DepthSnapshotReceived += OnDepthSnapshotReceived;
			_depthSnapshotService.ReceiveAndApplyDepthSnapshot(_deal);

			return true;
		}

		private void OnOffsetsReceived(GetDealOffsetsPromiseResult result)
		{
			_closedByOffsets = result.DealOffsets.OffsetBy;
			_closingOffsets = result.DealOffsets.Offsetting;

			_closedByDealsListInfoItemViewModel?.UpdateValue();
			_closingDealsListInfoItemViewModel?.UpdateValue();
		}

		private void OnGetLightDealSucceed(GetClosingDealByIdPromiseResult result)
		{
			_closingLightDeal = result.ClosingDeal;
		}

		private void OnDepthSnapshotReceived()
		{
			_spotPriceViewModel?.UpdateValue();
		}

		private void UnsubscribeDepthSnapshot()
		{
			if (_deal != null)
			{
				_deal.DepthSnapshotReceived -= OnDepthSnapshotReceived;
			}
		}

		public override void Dispose()
		{
			UnsubscribeDepthSnapshot();
			IInfoItemViewModel[] detailsItems = DetailsItems;
			if (detailsItems != null)
			{
				detailsItems.DisposeAllDisposable();
			}
			base.Dispose();
		}
	}

	public class DealDetailsViewModelParameters
	{
		public long DealId { get; set; }
	}
}
