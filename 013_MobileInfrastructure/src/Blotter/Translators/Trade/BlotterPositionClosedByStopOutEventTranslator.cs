/*
 * Handles position-closed-by-stop-out items. The translation is inherited from
 * BlotterPositionClosedEventTranslatorBase. This class only declares its proto item type and the
 * PositionClosedBlotterItem domain type.
 */
using Common.Domain.Repositories.Account;
using JetBrains.Annotations;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
	public class BlotterPositionClosedByStopOutEventTranslator
		: BlotterPositionClosedEventTranslatorBase
	{
		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.ItemPositionClosedByStopOut;
		public override BlotterItemType[] DomainItemTypes { get; } = { PositionClosedBlotterItem.BlotterItemType };

		/// <summary>
		/// The base class uses the repository to fetch trader credentials for each item.
		/// </summary>
		public BlotterPositionClosedByStopOutEventTranslator([NotNull] ICloudCredentialsRepository cloudCredentialsRepository)
			: base(cloudCredentialsRepository)
		{
		}
	}
}
