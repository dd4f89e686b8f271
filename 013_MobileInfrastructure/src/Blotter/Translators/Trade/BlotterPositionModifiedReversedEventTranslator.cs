/*
 * Handles the PositionModifiedReversed proto type with the shared position-modified translation.
 * Its domain type is PositionModifiedBlotterItem's, which the volume-increased and
 * volume-decreased translators share.
 */
using Common.Domain.Repositories.Account;
using JetBrains.Annotations;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Blotter.Events.Trade;
using Mobile.Protobuf.Blotter;

namespace Mobile.Infrastructure.Blotter.Translators.Trade
{
    public class BlotterPositionModifiedReversedEventTranslator : BlotterPositionModifiedEventTranslatorBase
    {
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.PositionModifiedReversed;
        public override BlotterItemType[] DomainItemTypes { get; } = {PositionModifiedBlotterItem.BlotterItemType};

        /// <summary>
        /// NotNull is a JetBrains analysis annotation and adds no runtime null check.
        /// </summary>
        public BlotterPositionModifiedReversedEventTranslator(
                [NotNull]
                ICloudCredentialsRepository cloudCredentialsRepository)
            : base(cloudCredentialsRepository)
        {
        }
    }
}
