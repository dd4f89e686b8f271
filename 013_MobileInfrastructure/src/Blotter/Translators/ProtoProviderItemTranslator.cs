/*
 * Converts a server provider item into a CopyStrategyEventInfo and attaches the trader credentials
 * supplied by the caller. The ROI list is translated asynchronously by IBlotterRoiListTranslator.
 * The fee and return percentages go through ToPercentFromServerPercent, the minimum investment
 * uses the item's own money precision, and the volume fee goes through ToMoneyFromCents.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;
using Common.Domain.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
	[Export(InstanceKind.Single, typeof(IProtoProviderItemTranslator))]
	public sealed class ProtoProviderItemTranslator : IProtoProviderItemTranslator
	{
		private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;

		public ProtoProviderItemTranslator(IBlotterRoiListTranslator blotterRoiListTranslator)
		{
			_blotterRoiListTranslator = blotterRoiListTranslator;
		}

		public async Task<ICopyStrategyEventInfo> Translate(ProtoProviderItem protoProviderItem, ITraderCredentials traderCredentials, IPublicCancellationToken cancellationToken)
		{
			// Computed once because it is both passed to the ROI list translator and stored on the
			// result.
			var allTimeTwroiRate = protoProviderItem.AllTimeTWRoi.ToPercentFromServerPercent();

			return new CopyStrategyEventInfo(
				await _blotterRoiListTranslator.Translate(protoProviderItem.Roi, allTimeTwroiRate, cancellationToken),
				allTimeTwroiRate,
				protoProviderItem.DepositCurrency,
				protoProviderItem.StrategyProviderName,
				protoProviderItem.StrategyProviderId,
				protoProviderItem.ToMoneyWithPrecision(protoProviderItem.MinInvestment),
				protoProviderItem.ManagementFee.ToPercentFromServerPercent(),
				protoProviderItem.PerformanceFee.ToPercentFromServerPercent(),
				protoProviderItem.VolumeFee.ToMoneyFromCents(),
				traderCredentials);
		}
	}
}
