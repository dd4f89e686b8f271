/*
 * Exposes the client agent string for hub requests.
 */
namespace Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;

public interface IHubProtoClientAgentProvider
{
    string AgentString { get; }
}
