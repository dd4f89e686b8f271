/*
 * Builds the network channel that is bound to a given pipeline and logger factory.
 */
using Common.Connection.Connection.Pipelines;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Connection.Connection.Channel;

public interface INetworkChannelFactory
{
    INetworkChannel Create(IPipeline pipeline, LoggerFactory loggerFactory);
}
