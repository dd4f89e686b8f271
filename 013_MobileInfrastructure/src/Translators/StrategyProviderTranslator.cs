/*
 * Converts strategy provider messages into domain StrategyProvider objects. Money values are
 * scaled either by the message's precision or from cents, and percentages come from the server
 * percent format. It also builds placeholder deleted providers from follower data when the full
 * provider record is unavailable.
 */
using System.Linq;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, "Copy", typeof ( IStrategyProviderTranslator ) )]
	public class StrategyProviderTranslator: IStrategyProviderTranslator
	{
		public StrategyProvider ToDomain( ProtoJMStrategyProvider proto )
		{
			// Deposit currency digits fall back to 2 when unset. Minimum investment is converted
			// only when the message marks it as specified. Period ROI entries are copied in
			// message order.
			var details = new StrategyProviderDetails(
				proto.ToMoneyWithPrecision( proto.Balance ),
				proto.BalanceInUsd.ToMoneyFromCents(),
				proto.CommissionRate.ToMoneyFromCents(),
				proto.DepositCurrency,
				( int ) ( proto.ShouldSerializeDepositCurrencyDigits() ? proto.DepositCurrencyDigits : 2 ),
				proto.Description,
				proto.LeverageInCents.ToMoneyFromCents(),
				proto.Live,
				proto.LiveOnly,
				proto.TraderLogin,
				proto.PlantId,
				proto.Environment,
				proto.ManagementFee.ToPercentFromServerPercent(),
				proto.ToMoneyWithPrecisionIfSpecified( proto.MinInvestment, proto.ShouldSerializeMinInvestment() ),
				proto.MirroringFundsInUsd.ToMoneyFromCents(),
				proto.PerformanceFee.ToPercentFromServerPercent(),
				proto.TraderRegistrationTimestamp.GetDateTimeFromMilliseconds(),
				proto.UtcCreateTimestamp.GetDateTimeFromMilliseconds(),
				proto.PeriodTWRoi.Select( protoPeriodRoi =>
					new PeriodTWRoi( protoPeriodRoi.TimeFrameRoi.ToStrategyRoiPeriod(), protoPeriodRoi.Roi.ToPercentFromServerPercent() ) ).ToList(),
				proto.UserNickname,
				proto.PlantStatus.ToDomain(),
				proto.PrivacySettings.ToDomain()
			);

			return new StrategyProvider(
				proto.StrategyProviderId,
				proto.StrategyProviderName,
				proto.Status.ToDomain(),
				details
			);
		}

		/// <summary>
		/// The placeholder carries only the id and name taken from the follower, a Deleted status,
		/// and null details. Code reading it must therefore allow for missing details.
		/// </summary>
		public StrategyProvider ToDeletedStrategyProvider( ProtoJMFollower protoFollower )
		{
			return new StrategyProvider(
				protoFollower.StrategyProviderId,
				protoFollower.StrategyProviderName,
				StrategyProviderStatus.Deleted,
				null
			);
		}
	}
}
