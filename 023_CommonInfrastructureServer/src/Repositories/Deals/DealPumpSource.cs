/*
 * Supplies deal updates to frontend consumers by reusing the execution-event pump of its base
 * class and taking the deal carried by each incoming execution event; the injected translator
 * turns that protobuf deal into the frontend closing-deal model.
 */
using Common.Domain.Connection;
using Common.Domain.Deals;
using Common.Infrastructure.Server.Translators;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;
using Newtonsoft.Json.Linq;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    [Export(InstanceKind.Single, typeof(IFrontendPumpSource<IFrontendClosingLightDeal>))]
    public class DealPumpSource : ProtoExecutionEventPumpSource<ProtoDeal, IFrontendClosingLightDeal>
    {
        public DealPumpSource(IAsyncMultiTranslator<ProtoDeal, IFrontendClosingLightDeal> translator, IServerCommunicator serverCommunicator) : base(translator, serverCommunicator)
        {
        }

        /// <summary>
        /// The base class calls this for each execution event and gets back only its Deal part.
        /// </summary>
        protected override ProtoDeal ExtractProtoObject(ProtoExecutionEvent protoExecutionEvent)
        {
            return protoExecutionEvent.Deal;
        }
    }
}
