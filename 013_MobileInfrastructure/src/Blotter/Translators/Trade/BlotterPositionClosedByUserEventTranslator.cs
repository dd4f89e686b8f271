/*
 * Handles position-closed-by-user items. The whole translation comes from
 * BlotterPositionClosedEventTranslatorBase. This class supplies only the proto item type and the
 * PositionClosedBlotterItem domain type.
 */
using Common.Domain.Repositories.Account;
using JetBrains.Annotations;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
	public class BlotterPositionClosedByUserEventTranslator : BlotterPositionClosedEventTranslatorBase
	{
		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.ItemPositionClosedByUser;
		public override BlotterItemType[] DomainItemTypes { get; } = { PositionClosedBlotterItem.BlotterItemType };

		/// <summary>
		/// Passed to the base class, which looks up trader credentials with it.
		/// </summary>
		public BlotterPositionClosedByUserEventTranslator([NotNull] ICloudCredentialsRepository cloudCredentialsRepository)
			: base(cloudCredentialsRepository)
		{
		}
	}
}
