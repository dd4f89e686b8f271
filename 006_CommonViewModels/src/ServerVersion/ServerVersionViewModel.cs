/*
 * Holds the server version text for display. It starts empty and is filled from the repository
 * once the repository reports ready. The constructor hooks IsReadyChanged before the first
 * SetServerVersion call, so a readiness change between the two is not lost. Dispose unhooks the
 * handler.
 */
using System.ComponentModel;
using Common.Domain.ServerVersion;
using Common.ViewModels.NotifyPropertyChanged;
using Core.Container.Attributes;

namespace Common.ViewModels.ServerVersion
{
    [Export(InstanceKind.PerDependency, typeof(IServerVersionViewModel))]
    public class ServerVersionViewModel : NotificationObject, IServerVersionViewModel
    {
        private readonly IServerVersionRepository _serverVersionRepository;
        private string _serverVersion = string.Empty;

        public ServerVersionViewModel(IServerVersionRepository serverVersionRepository)
        {
            _serverVersionRepository = serverVersionRepository;
            _serverVersionRepository.IsReadyChanged += SetServerVersion;
            SetServerVersion();
        }

        /// <summary>
        /// One shared args instance, so no new one is allocated for each notification.
        /// </summary>
        private static readonly PropertyChangedEventArgs _serverVersionChangedArgs = new PropertyChangedEventArgs(nameof(ServerVersion));

        public string ServerVersion
        {
            get { return _serverVersion; }
            set
            {
                // Skipping equal values stops repeated ready events from raising notifications
                // when the version has not changed.
                if (_serverVersion == value)
                {
                    return;
                }

                _serverVersion = value;
                RaisePropertyChanged(_serverVersionChangedArgs);
            }
        }

        private void SetServerVersion()
        {
            // While the repository is not ready, the previous value stays, and at first that is
            // empty.
            if (_serverVersionRepository.IsReady)
            {
                ServerVersion = _serverVersionRepository.ServerVersion;
            }
        }

        public void Dispose()
        {
            _serverVersionRepository.IsReadyChanged -= SetServerVersion;
        }
    }
}
