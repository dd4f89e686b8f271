/*
 * Turns one symbol model plus an exchange rate into a SymbolInfoData result. A subclass supplies
 * the rate by calling BeginLoad, which stores it and requests dynamic leverage for the symbol.
 * When leverage arrives, the code computes the pip and tick values, converts the leverage tiers,
 * fetches the trading sessions, and completes with success. A failed leverage request or a timeout
 * completes the promise with a failure code instead.
 */
using System;
using System.Linq;
using System.Threading;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Mobile.AlgoModel.Controllers;
using Mobile.CrossDomain.Messages.SymbolsApi;
using Mobile.CrossDomain.Messages.ToSmallDomain.Symbol;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Mobile.AlgoModel.SymbolsApi
{
    /// <summary>
    /// Base promise that returns BigSymbol
    /// </summary>
    public abstract class BigSymbolSettingsDataPromiseBase : PromiseWithTimeoutBase<BigSymbolSettingsDataPromiseResult>
    {
        private readonly IBigMarketHoursService _bigMarketHoursService;
        private readonly IDynamicLeverageRepository _dynamicLeverageRepository;
        private readonly ISymbol _symbolModel;
        /// <summary>
        /// This field is not readonly because subclasses can learn the rate only after
        /// construction. It is set in BeginLoad and read later in OnDynamicLeveragePrepared.
        /// </summary>
        private decimal _exchangeRate;

        /// <summary>
        /// Constructor of promise
        /// Create promise for passed SymbolModel
        /// </summary>
        protected BigSymbolSettingsDataPromiseBase(ISymbol symbolModel,
                                                   IDynamicLeverageRepository dynamicLeverageRepository,
                                                   IBigMarketHoursService bigMarketHoursService,
                                                   IPowerConsumingMainThreadTimerFactory timerFactory,
                                                   TimeSpan timeoutInterval,
                                                   CancellationToken cancellationToken)
            : base(timerFactory, timeoutInterval, cancellationToken)
        {
            _symbolModel = symbolModel;
            _dynamicLeverageRepository = dynamicLeverageRepository;
            _bigMarketHoursService = bigMarketHoursService;
        }

        /// <inheritdoc />
        protected override void OnTimeout()
        {
            // A timeout completes the promise with the Timeout code, which is one of the codes the
            // settings controller lists in its warning log.
            RaiseCompleteWithSynchronization(BigSymbolSettingsDataPromiseResult.CreateFailed(
                BigSymbolSettingsDataPromiseError.Timeout));
        }

        /// <summary>
        /// Both subclasses call this once. The rate has to be stored before the leverage request
        /// starts, because the completion callback reads it.
        /// </summary>
        protected void BeginLoad(decimal exchangeRate)
        {
            _exchangeRate = exchangeRate;
            _dynamicLeverageRepository.GetLeverageBySymbolModelAsync(_symbolModel).OnCompleted(OnDynamicLeveragePrepared);
        }

        private void OnDynamicLeveragePrepared(DynamicLeveragePromiseResult dynamicLeveragePromiseResult)
        {
            if (!dynamicLeveragePromiseResult.Succeed)
            {
                RaiseCompleteWithSynchronization(BigSymbolSettingsDataPromiseResult.CreateFailed(
                    BigSymbolSettingsDataPromiseError.DynamicLeverageObtainingError));
                return;
            }

            // Values are converted by the exchange rate; for example, a PipSize of 0.0001 with a
            // rate of 1.25 gives 0.000125, and a MinimumChange of 0.00001 gives a tickValue of
            // 0.0000125.
            var pipValue = _symbolModel.DigitsInfo.PipSize*_exchangeRate;
            var tickValue = _symbolModel.DigitsInfo.MinimumChange*_exchangeRate;
            // A symbol without dynamic leverage support gets an empty tier array, never null.
            var dynamicLeverageTiers = dynamicLeveragePromiseResult.IsDynamicLeverageSupported
                ? GetLeverageTierData(dynamicLeveragePromiseResult.DynamicLeverage.Tiers)
                : new LeverageTierData[0];
            var tradingSessionData = _bigMarketHoursService.GetTradingSessions(_symbolModel);

            RaiseCompleteWithSynchronization(BigSymbolSettingsDataPromiseResult.CreateSuccess(
                new SymbolInfoData
                {
                    Id = _symbolModel.Id,
                    Name = _symbolModel.Name,
                    Description = _symbolModel.Description,
                    LotSize = (double) _symbolModel.LotSize,
                    TickValue = (double) tickValue,
                    TickSize = (double) _symbolModel.DigitsInfo.MinimumChange,
                    PipValue = (double) pipValue,
                    PipSize = (double) _symbolModel.DigitsInfo.PipSize,
                    Digits = _symbolModel.DigitsInfo.Digits,
                    PipPosition = _symbolModel.DigitsInfo.PipPosition,
                    VolumeInUnitsMin = (double) _symbolModel.VolumeConstraints.Min,
                    VolumeInUnitsMax = (double) _symbolModel.VolumeConstraints.Max,
                    VolumeInUnitsStep = (double) _symbolModel.VolumeConstraints.Step,
                    DynamicLeverage = dynamicLeverageTiers,
                    TradingSessions = tradingSessionData
                }));
        }

        private static LeverageTierData[] GetLeverageTierData(System.Collections.Generic.IList<DynamicLeverageTier> tiers)
        {
            // A null tier list also gives an empty array. The decimal leverage and volume of each
            // tier are cast to double.
            return tiers?.Select(tier => new LeverageTierData {Leverage = (double) tier.Leverage, Volume = (double) tier.Volume}).ToArray() ?? new LeverageTierData[0];
        }
    }
}
