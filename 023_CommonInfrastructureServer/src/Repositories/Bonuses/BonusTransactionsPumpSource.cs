/*
 * Feeds bonus deposit and withdrawal events into the bonus transaction stream. The base pump
 * source handles execution events from the server communicator, and this class picks the bonus
 * part of each event. The single-item translator is wrapped in an adapter to match the multi-item
 * asynchronous form the base expects.
 */
using Common.Domain.Bonuses;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Repositories.Bonuses
{
    [Export(InstanceKind.Single, typeof(IBonusTransactionsPumpSource), typeof(IFrontendPumpSource<IBonusTransaction>))]
    public class BonusTransactionsPumpSource : ProtoExecutionEventPumpSource<ProtoBonusDepositWithdraw, IBonusTransaction>,
        IBonusTransactionsPumpSource
    {
        public BonusTransactionsPumpSource(ITranslator<ProtoBonusDepositWithdraw, IBonusTransaction> translator,
            IServerCommunicator serverCommunicator)
            : base(new TranslatorToMultiAsyncTranslatorAdapter<ProtoBonusDepositWithdraw, IBonusTransaction>(translator), serverCommunicator)
        {
        }

        protected override ProtoBonusDepositWithdraw ExtractProtoObject(ProtoExecutionEvent protoExecutionEvent)
        {
            return protoExecutionEvent.BonusDepositWithdraw;
        }
    }
}
