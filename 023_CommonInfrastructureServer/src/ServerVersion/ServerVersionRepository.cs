/*
 * Holds the server version and reports itself ready once a version has been received. It requests
 * the version once at construction and again on every readiness change of the communicator, but
 * only while the communicator is ready. The reply stores the version string and sets IsReady.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.ServerVersion;
using Core.Framework.Extension.Threading;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Server.ServerVersion
{
	[Export(InstanceKind.Single, typeof(IServerVersionRepository))]
	public class ServerVersionRepository : ReadyStatusProviderBase, IServerVersionRepository, IDisposable
	{
		private readonly IServerCommunicator _serverCommunicator;
		private readonly IServerVersionService _serverVersionService;

		// Main: the server's answer arrives on the app's main thread.
		public ServerVersionRepository(IServerCommunicator serverCommunicator, IServerVersionService serverVersionService) : base(ThreadKind.Main)
		{
			_serverCommunicator = serverCommunicator;
			_serverVersionService = serverVersionService;
			_serverCommunicator.IsReadyChanged += GetServerVersion;
			GetServerVersion();
		}

		public string ServerVersion { get; private set; }

		private void GetServerVersion()
		{
			// A communicator that is not ready skips the request, and the IsReadyChanged
			// subscription retries once it becomes ready.
			if (!_serverCommunicator.IsReady)
				return;
			_serverVersionService.GetServerVersionAsync().OnSuccess(OnServerVersionReceived);
		}

		private void OnServerVersionReceived(GetServerVersionResult getServerVersionResult)
		{
			// A later reply, for example after the communicator becomes ready again, overwrites
			// the stored version, and IsReady is set to true each time.
			ServerVersion = getServerVersionResult.Version;
			IsReady = true;
		}

		public void Dispose()
		{
			_serverCommunicator.IsReadyChanged -= GetServerVersion;
		}
	}
}
