/*
 * Hands out server version requests. Each GetServerVersionAsync call asks the container factory
 * for a promise, and that promise sends its own request to the server when it is created.
 */
using Core.Container;
using Core.Container.Attributes;
using Common.Domain.Promises;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.ServerVersion
{
	[Export(InstanceKind.Single, typeof(IServerVersionService))]
	public class ServerVersionService : IServerVersionService
	{
		private readonly IFactory<IGetServerVersionPromise> _getServerVersionPromiseFactory;

		public ServerVersionService(IFactory<IGetServerVersionPromise> getServerVersionPromiseFactory)
		{
			_getServerVersionPromiseFactory = getServerVersionPromiseFactory;
		}

		public IPromise<GetServerVersionResult> GetServerVersionAsync()
		{
			return _getServerVersionPromiseFactory.Create();
		}
	}
}
