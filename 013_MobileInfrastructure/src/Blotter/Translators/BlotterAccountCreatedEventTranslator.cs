/*
 * Converts an account-created blotter item and its payload into a domain AccountCreatedItem with
 * no asynchronous work, returning the result as an already completed task.
 */
using System.Threading.Tasks;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Time;
using Mobile.Domain.Blotter.Events;
using Mobile.Protobuf.Blotter;
using Mobile.Protobuf.Extensions;

namespace Mobile.Infrastructure.Blotter.Translators
{
    public class BlotterAccountCreatedEventTranslator : BlotterPayloadTranslatorBase<ProtoBlotterAccountCreateItem>
    {
        /// <summary>
        /// Pairs the protobuf item kind this translator accepts with the single domain item type it
        /// produces.
        /// </summary>
        public override ProtoBlotterItemType ProtoItemType { get; } = ProtoBlotterItemType.AccountCreated;

        public override BlotterItemType[] DomainItemTypes { get; } = { AccountCreatedItem.BlotterItemType };

        protected override Task<IBlotterItem> TranslateAsync(ProtoBlotterItem protoBlotterItem, ProtoBlotterAccountCreateItem payload, IPublicCancellationToken cancellationToken)
        {
            // The cast is needed because Task.FromResult would otherwise infer
            // Task<AccountCreatedItem>, and Task<T> is not covariant. The timestamp is read as
            // Unix milliseconds, and leverage arrives as an integer count of cents that
            // ToMoneyFromCents turns into a money value.
            return Task.FromResult((IBlotterItem)new AccountCreatedItem(protoBlotterItem.ItemId,
                                                      UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoBlotterItem.UtcItemTimestamp),
                                                      protoBlotterItem.ItemType.ToString(),
                                                      payload.TraderLogin,
                                                      payload.Live,
                                                      payload.DepositCurrency,
                                                      payload.LeverageInCents.ToMoneyFromCents(),
                                                      payload.TraderAccountType.ToDomain()));
        }
    }
}
