/*
 * Turns a strategy-started record, carried as a ProtoProviderItem, into a
 * CopyStrategyStartedBlotterItem. The trader login in the payload drives a lookup in the cloud
 * credentials repository. The shared provider item translator then builds the event info from the
 * payload and those credentials. The blotter item adds the envelope's id, its converted timestamp
 * and the name of the proto item type.
 */
using System.Threading.Tasks;
using Common.Domain.Repositories.Account;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Infrastructure.Blotter.Translators.Extensions;
using Mobile.Protobuf.Blotter;
using static Mobile.Domain.Blotter.Events.BlotterItemType;

namespace Mobile.Infrastructure.Blotter.Translators.Copy
{
    public sealed class BlotterCopyStrategyProviderStartedEventTranslator
        : BlotterPayloadTranslatorBase<ProtoProviderItem>
    {
        private readonly ICloudCredentialsRepository _cloudCredentialsRepository;
        private readonly IProtoProviderItemTranslator _protoProviderItemTranslator;

        public BlotterCopyStrategyProviderStartedEventTranslator(
            ICloudCredentialsRepository cloudCredentialsRepository,
            IProtoProviderItemTranslator protoProviderItemTranslator)
        {
            _cloudCredentialsRepository = cloudCredentialsRepository;
            _protoProviderItemTranslator = protoProviderItemTranslator;
        }

        /// <summary>
        /// PbItCopyStrategyStarted separates this translator from the others that share the
        /// ProtoProviderItem payload.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.PbItCopyStrategyStarted;

        public override BlotterItemType[] DomainItemTypes { get; } = {CopyStrategyProviderStarted};

        protected override async Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem,
            ProtoProviderItem protoPayload,
            IPublicCancellationToken cancellationToken)
        {
            // This runs before the event info is built, because the credentials are an argument to
            // that step.
            var traderCredentials =
                await _cloudCredentialsRepository.GetTraderCredentialsAsync(protoPayload.TraderLogin,
                    cancellationToken);

            // The repository's result goes in as it is, so this class adds no null check.
            var eventInfo =
                await _protoProviderItemTranslator.Translate(protoPayload, traderCredentials, cancellationToken);

            // The envelope's UTC millisecond timestamp becomes a DateTime, and the item type enum
            // is stored by name.
            return new CopyStrategyStartedBlotterItem(
                protoBlotterItem.ItemId,
                protoBlotterItem.UtcItemTimestamp.GetDateTimeFromMilliseconds(),
                protoBlotterItem.ItemType.ToString(),
                eventInfo);
        }
    }
}
