/*
 * Builds a domain GSL schedule from its protobuf form. Tiers are sorted by raw StartTime, and each
 * one is converted through TradingTime into a weekday and time of day, with its multiplier passed
 * through ToMoneyFromCents.
 */
using System.Linq;
using Common.Domain.Symbols.GSL;
using Common.Domain.Time;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Time;

namespace Common.Infrastructure.Symbols
{
	[Export(InstanceKind.Single, typeof(IGslScheduleTranslator))]
	public class GslScheduleTranslator : IGslScheduleTranslator
	{
		public GSLSchedule ToDomain(ProtoGSLSchedule protoObject)
		{
			// The domain tier list ends up ordered by StartTime whatever order the server sent.
			// Tiers with equal start times keep their received order, because OrderBy is stable.
			var gslScheduleTiers = protoObject.Tiers
				.OrderBy(tier => tier.StartTime)
				.Select(CreateGslScheduleTier)
				.ToList();
			
			return new GSLSchedule(protoObject.ScheduleId, protoObject.Name, protoObject.IsDeleted, gslScheduleTiers);
		}

		private static GSLScheduleTier CreateGslScheduleTier(ProtoGSLScheduleTier protoGSLScheduleTier)
		{
			var tradingTime = new TradingTime(protoGSLScheduleTier.StartTime);
			return new GSLScheduleTier(tradingTime.DayOfWeek, tradingTime.Time, protoGSLScheduleTier.Multiplier.ToMoneyFromCents());
		}
	}
}
