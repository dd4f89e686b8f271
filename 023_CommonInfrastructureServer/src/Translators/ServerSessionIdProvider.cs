/*
 * Keeps a session counter that rises by one each time the server communicator becomes ready,
 * subscribing in the constructor and unsubscribing in Dispose.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Translators
{
	[Export(InstanceKind.Single, typeof(IServerSessionIdProvider))]
	public class ServerSessionIdProvider : IServerSessionIdProvider, IDisposable
	{
		/// <summary>
		/// Starts at 0, so the first ready connection gives 1. Going not ready leaves it unchanged,
		/// and the checked addition throws once it would pass int.MaxValue.
		/// </summary>
		public int SessionId { get; private set; }
        private readonly Common.Domain.Connection.IServerCommunicator _communicator;

        public ServerSessionIdProvider(Common.Domain.Connection.IServerCommunicator serverCommunicator)
        {
            _communicator = serverCommunicator;
            _communicator.IsReadyChanged += OnReadyChanged;
        }

        private void OnReadyChanged()
        {
            if (_communicator.IsReady)
                SessionId = checked(SessionId + 1);
        }

        #region Implementation of IDisposable
        public void Dispose()
        {
            _communicator.IsReadyChanged -= OnReadyChanged;
        }
        #endregion
    }
}
