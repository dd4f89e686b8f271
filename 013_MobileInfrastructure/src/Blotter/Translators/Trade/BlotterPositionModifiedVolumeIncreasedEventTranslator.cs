/*
 * Registers PositionModifiedVolumeIncreased against the common PositionModifiedBlotterItem domain
 * type. All translation is inherited, and the base recognises the increase from the header's
 * ItemType.
 */
using JetBrains.Annotations;
using Common.Domain.Repositories.Account;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public class BlotterPositionModifiedVolumeIncreasedEventTranslator : BlotterPositionModifiedEventTranslatorBase
    {
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.PositionModifiedVolumeIncreased;
        public override BlotterItemType[] DomainItemTypes { get; } = {PositionModifiedBlotterItem.BlotterItemType};

        /// <summary>
        /// The NotNull annotation serves analysis tools only; the repository is forwarded to the
        /// base unchecked.
        /// </summary>
        public BlotterPositionModifiedVolumeIncreasedEventTranslator(
            [NotNull]
            ICloudCredentialsRepository cloudCredentialsRepository)
            : base(cloudCredentialsRepository)
        {
        }
    }
}
