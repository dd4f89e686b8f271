/*
 * Declares building a domain StrategyProvider from its protobuf message, or through
 * ToDeletedStrategyProvider from a ProtoJMFollower instead.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Translators
{
	public interface IStrategyProviderTranslator
	{
		StrategyProvider ToDomain(ProtoJMStrategyProvider proto);

		StrategyProvider ToDeletedStrategyProvider(ProtoJMFollower protoFollower);
	}
}
