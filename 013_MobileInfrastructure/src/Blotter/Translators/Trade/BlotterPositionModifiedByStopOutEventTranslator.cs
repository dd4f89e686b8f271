/*
 * Handles position-modified-by-stop-out items through BlotterPositionModifiedEventTranslatorBase.
 * This class declares only its proto item type and the PositionModifiedBlotterItem domain type.
 */
using Common.Domain.Repositories.Account;
using JetBrains.Annotations;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
	public class BlotterPositionModifiedByStopOutEventTranslator
		: BlotterPositionModifiedEventTranslatorBase
	{
		public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.ItemPositionModifiedByStopOut;
		public override BlotterItemType[] DomainItemTypes { get; } = { PositionModifiedBlotterItem.BlotterItemType };

		/// <summary>
		/// The credentials repository is passed straight to the base class constructor.
		/// </summary>
		public BlotterPositionModifiedByStopOutEventTranslator([NotNull] ICloudCredentialsRepository cloudCredentialsRepository)
			: base(cloudCredentialsRepository)
		{
		}
	}
}
