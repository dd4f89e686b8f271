/*
 * Passes each received response or event down the inbound pipeline unchanged. When it is a trader
 * auth reply of either kind, it first emits a new AuthenticatedMessage, so later handlers see that
 * marker before the reply itself.
 */
namespace Common.Infrastructure.Connection.Handlers.Inbound
{
	using System.Collections.Generic;
	using Common.Connection.Connection.Channel;
	using Common.Connection.Connection.Channel.Messages;
	using Common.Connection.Connection.Pipelines;
	using Core.Connection.Protobuf.Server.Common;

	public class GenerateAuthenticatedMessageForTradingHandler : InboundTransformer<ReceivedResponseOrEventPipelineMessage>
	{
		protected override IEnumerable<IInboundPipelineMessage> Transform(ReceivedResponseOrEventPipelineMessage message)
		{
			if (message.ResponseOrEvent is ProtoTraderAuthRes || message.ResponseOrEvent is ProtoTraderAuthTokenRes)
			{
				yield return new AuthenticatedMessage();
			}

			yield return message;
		}
	}
}
