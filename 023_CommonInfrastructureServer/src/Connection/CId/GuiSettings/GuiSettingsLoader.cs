/*
 * Loads GUI settings for a connection by asking the server for its settings version. It then uses,
 * in order of preference, the built-in settings, the locally stored copy, or a fresh download. The
 * chosen provider is handed to the CId GUI settings storage before the promise reports success,
 * and a failed server call ends the promise with Failure without touching the storage. The loader
 * wraps the promise with begin and end diagnostic events, and the promise starts its work in its
 * constructor.
 */
using System;
using System.IO;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Connection.Diagnostic;
using Common.Domain.GuiSettings;
using Common.Domain.Promises;
using Common.Domain.Repositories;
using Common.Infrastructure.Server.GuiSettings;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.Connection.CId.GuiSettings
{
    [Export(InstanceKind.Single, typeof(IGuiSettingsLoader))]
    public class GuiSettingsLoader : IGuiSettingsLoader
    {
        private readonly IBuiltInGuiSettingsProvider _builtInGuiSettingsProvider;
        private readonly ICIdGuiSettingsStorage _cIdGuiSettingsStorage;
        private readonly IConnectionDiagnosticEvents _connectionDiagnosticEvents;
        private readonly IInMemoryGuiSettingsSectionsProviderFactory _inMemoryGuiSettingsSectionsProviderFactory;
        private readonly ILocalGuiSettingsStorage _localGuiSettingsStorage;
        private readonly IFactory<ICIdConnection, IRemoteGuiSettingsLoader> _remoteGuiSettingsLoaderFactory;

        public GuiSettingsLoader(IFactory<ICIdConnection, IRemoteGuiSettingsLoader> remoteGuiSettingsLoaderFactory,
            ICIdGuiSettingsStorage cIdGuiSettingsStorage, IBuiltInGuiSettingsProvider builtInGuiSettingsProvider,
            ILocalGuiSettingsStorage localGuiSettingsStorage, IConnectionDiagnosticEvents connectionDiagnosticEvents, IInMemoryGuiSettingsSectionsProviderFactory inMemoryGuiSettingsSectionsProviderFactory)
        {
            _remoteGuiSettingsLoaderFactory = remoteGuiSettingsLoaderFactory;
            _cIdGuiSettingsStorage = cIdGuiSettingsStorage;
            _builtInGuiSettingsProvider = builtInGuiSettingsProvider;
            _localGuiSettingsStorage = localGuiSettingsStorage;
            _connectionDiagnosticEvents = connectionDiagnosticEvents;
            _inMemoryGuiSettingsSectionsProviderFactory = inMemoryGuiSettingsSectionsProviderFactory;
        }

        public IPromise<PromiseResult> LoadAsync(ICIdConnection connection, IPublicCancellationToken publicCancellationToken)
        {
            _connectionDiagnosticEvents.Raise(DiagnosticEvent.BeginObtainingGuiSettings);
            var promise = new LoadGuiSettingsPromise(connection, publicCancellationToken,
                _remoteGuiSettingsLoaderFactory, _cIdGuiSettingsStorage, _builtInGuiSettingsProvider,
                _localGuiSettingsStorage, _inMemoryGuiSettingsSectionsProviderFactory);
            // The end event is raised when the promise completes, pairing with the begin event
            // raised above.
            promise.OnCompleted(p => _connectionDiagnosticEvents.Raise(DiagnosticEvent.EndObtainingGuiSettings));
            return promise;
        }
    }

    public class LoadGuiSettingsPromise : Promise<PromiseResult>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LoadGuiSettingsPromise));
        private readonly IBuiltInGuiSettingsProvider _builtInGuiSettingsProvider;
        private readonly IPublicCancellationToken _cancellationToken;
        private readonly ICIdGuiSettingsStorage _cIdGuiSettingsStorage;
        private readonly IInMemoryGuiSettingsSectionsProviderFactory _inMemoryGuiSettingsSectionsProviderFactory;
        private readonly ILocalGuiSettingsStorage _localGuiSettingsStorage;
        private readonly IRemoteGuiSettingsLoader _remoteGuiSettingsLoader;

        [Obsolete("Use async await instead")]
        public LoadGuiSettingsPromise(ICIdConnection connection, IPublicCancellationToken cancellationToken,
            IFactory<ICIdConnection, IRemoteGuiSettingsLoader> remoteGuiSettingsLoaderFactory, ICIdGuiSettingsStorage cIdGuiSettingsStorage,
            IBuiltInGuiSettingsProvider builtInGuiSettingsProvider, ILocalGuiSettingsStorage localGuiSettingsStorage, IInMemoryGuiSettingsSectionsProviderFactory inMemoryGuiSettingsSectionsProviderFactory) : base(cancellationToken)
        {
            ThreadAssert.IsMain();
            // A remote loader bound to this connection is created for each load, and both server
            // calls below go through it.
            _remoteGuiSettingsLoader = remoteGuiSettingsLoaderFactory.Create(connection);
            _cancellationToken = cancellationToken;
            _cIdGuiSettingsStorage = cIdGuiSettingsStorage;
            _builtInGuiSettingsProvider = builtInGuiSettingsProvider;
            _localGuiSettingsStorage = localGuiSettingsStorage;
            _inMemoryGuiSettingsSectionsProviderFactory = inMemoryGuiSettingsSectionsProviderFactory;
            // Sending the request here starts the work as soon as the promise exists; the system
            // token of the public cancellation token is passed to each server call.
            _remoteGuiSettingsLoader.GetVersionAsync(_cancellationToken.SystemThreadingToken)
                .OnSuccess(OnRemoteVersionReceived)
                .OnFailure(() => RaiseCompleted(PromiseResult.Failure));
        }

        private void OnRemoteVersionReceived(GetSettingsVersionResult versionResult)
        {
            var remoteVersion = versionResult.Version;
            // Version strings are compared for exact equality. If the server reports the built-in
            // version, nothing is downloaded and local storage is not consulted.
            if (_builtInGuiSettingsProvider.Version == remoteVersion)
            {
                Complete(_builtInGuiSettingsProvider.GuiSectionsProvider);
                return;
            }

            // The local copy is used only when the storage holds something and its stored version
            // equals the server's.
            if (!_localGuiSettingsStorage.IsEmpty && _localGuiSettingsStorage.Version == remoteVersion)
            {
                Complete(_localGuiSettingsStorage.SectionsProvider);
                return;
            }

            // Neither copy matches, so the full settings are downloaded; remoteVersion is captured
            // so the stored or in-memory copy is tagged with the version from the first call.
            _remoteGuiSettingsLoader.GetSettingsAsync(_cancellationToken.SystemThreadingToken)
                .OnSuccess(settingsResult => OnRemoteSettingsReceived(settingsResult, remoteVersion))
                .OnFailure(() => RaiseCompleted(PromiseResult.Failure));
        }

        private void Complete(IGuiSettingsSectionsProvider sectionProvider)
        {
            // The storage clears its cache and becomes ready with this provider before success is
            // raised, so completion listeners already read the new sections.
            _cIdGuiSettingsStorage.SetSectionProvider(sectionProvider);
            RaiseCompleted(PromiseResult.Success);
        }

        /// <summary>
        /// The async void callback can await the disk write; exceptions thrown in the try block are
        /// caught below, so the promise still completes.
        /// </summary>
        private async void OnRemoteSettingsReceived(GetSettingsResult settingsResult, string remoteVersion)
        {
            try
            {
                await _localGuiSettingsStorage.StoreAsync(remoteVersion, settingsResult.GUISettings);
                // After a successful store, the local storage's provider, now holding the
                // downloaded version, becomes the active one.
                Complete(_localGuiSettingsStorage.SectionsProvider);
            }
            catch (IOException e)
            {
                // An I/O failure while storing is logged at info level only; the downloaded
                // settings are still used, kept in memory under the remote version.
                _logger.Info(e);
	            Complete(_inMemoryGuiSettingsSectionsProviderFactory.Create(settingsResult.GUISettings, remoteVersion));
            }
            catch (Exception e)
            {
                _logger.Error(e);
                // Any other store failure is logged as an error but falls back the same way, so a
                // failed write does not fail the load.
                Complete(_inMemoryGuiSettingsSectionsProviderFactory.Create(settingsResult.GUISettings, remoteVersion));
            }
        }
    }
}
