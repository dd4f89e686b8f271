/*
 * Declares conversion of one ProtoJMFollower, with its strategy provider supplied separately, into
 * a domain Follower.
 */
using Core.Connection.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Translators
{
	public interface IFollowerSingleTranslator
	{
		Follower ToDomain(ProtoJMFollower proto, IStrategyProvider strategyProvider);
	}
}
