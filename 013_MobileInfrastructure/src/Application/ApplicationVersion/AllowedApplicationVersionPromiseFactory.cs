/*
 * Creates allowed-version promises, adding the build configuration it captured at construction so
 * callers pass only the connection and token. It is registered as a single shared instance, and
 * each Create call starts a new request at once, because the promise sends from its constructor.
 */
using System.Threading;
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	[Export(InstanceKind.Single, typeof(IAllowedApplicationVersionPromiseFactory))]
	public class AllowedApplicationVersionPromiseFactory : IAllowedApplicationVersionPromiseFactory
	{
		private readonly IBuildConfiguration _buildConfiguration;

		public AllowedApplicationVersionPromiseFactory(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		public IAllowedApplicationVersionPromise Create(ICIdConnection connection, CancellationToken token)
		{
			return new AllowedApplicationVersionPromise(connection, _buildConfiguration, token);
		}
	}
}
