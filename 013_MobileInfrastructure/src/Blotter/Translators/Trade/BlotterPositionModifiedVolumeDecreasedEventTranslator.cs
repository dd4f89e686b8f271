/*
 * Covers PositionModifiedVolumeDecreased and reuses the base translation in full. Only the proto
 * type differs, and the header's ItemType later sets the modification type on the event info.
 */
using JetBrains.Annotations;
using Common.Domain.Repositories.Account;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public class BlotterPositionModifiedVolumeDecreasedEventTranslator : BlotterPositionModifiedEventTranslatorBase
    {
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.PositionModifiedVolumeDecreased;
        public override BlotterItemType[] DomainItemTypes { get; } = {PositionModifiedBlotterItem.BlotterItemType};

        /// <summary>
        /// The JetBrains NotNull attribute only informs static analysis; a null repository is not
        /// rejected here.
        /// </summary>
        public BlotterPositionModifiedVolumeDecreasedEventTranslator(
            [NotNull]
            ICloudCredentialsRepository cloudCredentialsRepository)
            : base(cloudCredentialsRepository)
        {
        }
    }
}
