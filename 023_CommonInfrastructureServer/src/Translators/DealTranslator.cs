using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Trade;
using Common.Domain.Deals;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Infrastructure.Server.Deals;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Common.Infrastructure.Extensions;
using Core.Framework.Extension.Extensions;
using DealStatus = Core.Connection.Protobuf.Server.Common.ProtoDealStatus;
using DealType = Core.Connection.Protobuf.Server.Common.ProtoDealType;

namespace Common.Infrastructure.Server.Translators {
	[Export(InstanceKind.Single, typeof(IAsyncMultiTranslator<ProtoDeal, IDeal>), typeof(IProtoDealToDealTranslator))]
	public class DealTranslator : SymbolDependentTranslator<ProtoDeal, IDeal>, IProtoDealToDealTranslator {
		private readonly IClosePositionDetailsTranslator _closePositionDetailsTranslator;
		private readonly IProfitCalculationService _profitCalculationService;
        private readonly ITradingAccountInfo _tradingAccountInfo;

        public DealTranslator(
            ITradingAccountInfo tradingAccountInfo,
			ISymbolRepository symbolRepository,
			IProfitCalculationService profitCalculationService,
            IClosePositionDetailsTranslator closePositionDetailsTranslator,
            IServerCommunicator serverCommunicator) 
            : base(symbolRepository, serverCommunicator) {
            _tradingAccountInfo = tradingAccountInfo;
            _profitCalculationService = profitCalculationService;
            _closePositionDetailsTranslator = closePositionDetailsTranslator;
		}

		public IDeal ToDomain(ProtoDeal protoDeal, ISymbol symbolModel) {
            var digitsInfo = symbolModel.DigitsInfo;

            var executionDateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoDeal.ExecutionTimestamp);

		    var createDateTime = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoDeal.CreateTimestamp);

		    // The open time is the execution timestamp and the close time is the creation
		    // timestamp, both read as Unix milliseconds.
		    var openDateTime = executionDateTime;

		    var closeDateTime = createDateTime;

		    // An unset snapshot id becomes null, so the protobuf default of zero is never taken
		    // for a real id.
		    long? priceSnapshotId = protoDeal.ShouldSerializePriceSnapshotId() ? protoDeal.PriceSnapshotId : (long?)null;

            var closePositionDetails = protoDeal.ClosePositionDetail;

		    var closePositionDetailsModel = _closePositionDetailsTranslator.TryTranslateToDomain(
		        closePositionDetails, symbolModel, _tradingAccountInfo.TraderAccountType);

		    decimal? executionPrice = null;

            if (protoDeal.ShouldSerializeExecutionPrice())
            {
                // The execution price is rounded to the symbol's digits before it is stored, and
                // it stays null when the field was not sent.
                executionPrice = digitsInfo.RoundPrice((decimal) protoDeal.ExecutionPrice);
            }

            // All three commission kinds are converted with the precision carried by the proto
            // deal and attached below as UnrealizedCommission.
            var commissions = new Commissions(
                protoDeal.ToMoneyWithPrecision(protoDeal.Commission),
                protoDeal.ToMoneyWithPrecision(protoDeal.IntroducingBrokerCommission),
                protoDeal.ToMoneyWithPrecision(protoDeal.MirroringCommission));

		    decimal? balanceAfterClosing = null;
            
            // A balance after closing exists only when close-position details were sent; otherwise
            // it stays null.
            if (closePositionDetails != null)
            {
                balanceAfterClosing = closePositionDetails.ToMoneyWithPrecision(closePositionDetails.Balance);
            }

            // Unlike the margin rate, the conversion rate is read without a presence check.
            var baseToUsdConversionRate = (decimal) protoDeal.BaseToUsdConversionRate;

		    decimal? marginRate = protoDeal.ShouldSerializeMarginRate()
                ? (decimal) protoDeal.MarginRate
                : (decimal?) null;

		    var deal = new Deal(
                protoDeal.DealId, 
                priceSnapshotId,
		        protoDeal.PositionId,  
                protoDeal.OrderId,
                protoDeal.FilledVolume.ToMoneyFromCents(),
                protoDeal.Volume.ToMoneyFromCents(),
		        protoDeal.Label, 
                protoDeal.Comment,
                protoDeal.Channel,
                _tradingAccountInfo,
                symbolModel,
		        protoDeal.DealStatus.ToDealStatus(),
                protoDeal.TradeSide.ToTradeSide(),
		        protoDeal.DealType.ToDealType(),
                openDateTime,
                closeDateTime,
		        _profitCalculationService,
                executionPrice,
                closePositionDetailsModel,
                balanceAfterClosing,
                baseToUsdConversionRate,
                protoDeal.ShouldSerializeInnerMirroringFee() ? protoDeal.InnerMirroringFee : (bool?) null,
		        protoDeal.Stake.ToMoneyFromCentsIfSpecified(protoDeal.ShouldSerializeStake()),
                symbolModel.LotSize,
                marginRate)
		    {
		        // Commissions are set through the object initializer rather than through the
		        // constructor arguments above.
		        UnrealizedCommission = commissions
		    };

		    return deal;
		}

        protected override IDeal DoTranslate(ProtoDeal protoDeal, ISymbol symbolModel)
        {
            return ToDomain(protoDeal, symbolModel);
        }

        protected override long GetSymbolId(ProtoDeal protoDeal)
        {
            return protoDeal.SymbolId;
        }
	}
}
