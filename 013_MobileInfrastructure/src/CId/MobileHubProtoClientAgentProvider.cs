/*
 * Builds the client agent string once, at construction, from a fixed prefix and the platform name,
 * and returns that same string on every later read.
 */
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Infrastructure.Server.Services;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.CId
{
	[Export(InstanceKind.Single, typeof(IHubProtoClientAgentProvider))]
	public class MobileHubProtoClientAgentProvider : IHubProtoClientAgentProvider
	{
		public MobileHubProtoClientAgentProvider(IPlatformNameProvider platformNameProvider)
		{
			AgentString = $"miriNex Xamarin {platformNameProvider.Name}";
		}

		public string AgentString { get; }
	}
}
