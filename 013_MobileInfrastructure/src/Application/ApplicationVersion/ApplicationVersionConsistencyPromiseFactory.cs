/*
 * Builds version-consistency promises for a given connection and cancellation token, supplying the
 * collaborators it received once through its constructor. It is registered as a single instance
 * and creates a fresh promise on each Create call. Because the promise does its work in its
 * constructor, calling Create starts the check, or completes it at once when the build disables
 * it.
 */
using Common.Domain.Application.Configuration;
using Common.Domain.CId;
using Common.Domain.Promises;
using Common.Infrastructure.Application.ApplicationVersion;
using Common.Infrastructure.Server.Connection.CId.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Application.ApplicationVersion
{
	[Export(InstanceKind.Single, typeof(IApplicationVersionConsistencyPromiseFactory))]
	public class ApplicationVersionConsistencyPromiseFactory : IApplicationVersionConsistencyPromiseFactory
	{
		private readonly IAllowedApplicationVersionPromiseFactory _allowedApplicationVersionPromiseFactory;
		private readonly IApplicationVersionComparer _applicationVersionComparer;
		private readonly IApplicationVersionProvider _applicationVersionProvider;
		private readonly IBuildConfiguration _buildConfiguration;

		public ApplicationVersionConsistencyPromiseFactory(IApplicationVersionProvider applicationVersionProvider,
			IAllowedApplicationVersionPromiseFactory allowedApplicationVersionPromiseFactory, IApplicationVersionComparer applicationVersionComparer,
			IBuildConfiguration buildConfiguration)
		{
			_applicationVersionProvider = applicationVersionProvider;
			_allowedApplicationVersionPromiseFactory = allowedApplicationVersionPromiseFactory;
			_applicationVersionComparer = applicationVersionComparer;
			_buildConfiguration = buildConfiguration;
		}

		/// <summary>
		/// Each call creates a separate promise, which sends its own request; nothing is cached
		/// between calls.
		/// </summary>
		public IApplicationVersionConsistencyPromise Create(ICIdConnection connection, IPublicCancellationToken token)
		{
			return new ApplicationVersionConsistencyPromise(_applicationVersionProvider, _allowedApplicationVersionPromiseFactory, connection,
				_applicationVersionComparer, _buildConfiguration, token);
		}
	}
}
