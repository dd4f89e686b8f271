/*
 * Serves typed GUI settings sections from a per-type memory cache. A cache miss is read from the
 * provider set by SetSectionProvider, or from the built-in provider while not ready.
 * SetSectionProvider and the main connection manager's NotReady event both clear the cache and
 * readiness, so sections read under one provider are not returned after the provider changes.
 * Calls are expected on the main thread.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.GuiSettings;
using Common.Domain.Repositories;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Core.GuiSettings.Model;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Common.Infrastructure.Server.Connection.CId.GuiSettings
{
    [Export(InstanceKind.Single, typeof(ICIdGuiSettingsStorage))]
    public class CIdGuiSettingsStorage : ReadyStatusProviderBase, ICIdGuiSettingsStorage, System.IDisposable
    {
        private readonly IBuiltInGuiSettingsProvider _builtInGuiSettingsProvider;

        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        /// <summary>
        /// Holds one section object per requested type, from whichever provider answered the first
        /// miss since the last Reset; built-in fallback results are cached here too.
        /// </summary>
        private readonly Dictionary<System.Type, object> _memoryCache = new Dictionary<System.Type, object>();
        private IGuiSettingsSectionsProvider _sectionsProvider;

        public CIdGuiSettingsStorage(IBuiltInGuiSettingsProvider builtInGuiSettingsProvider, ICIdMainConnectionManager cIdMainConnectionManager) : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();
            _builtInGuiSettingsProvider = builtInGuiSettingsProvider;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _cIdMainConnectionManager.NotReady += OnCIdMainConnectionManagerNotReady;
        }

        public T GetSection<T>() where T : ISettingsSection
        {
            ThreadAssert.IsMain();
            // Ready means SetSectionProvider has run since the last Reset, and NotNull then guards
            // against a null provider; otherwise the built-in provider answers.
            var sectionsProvider = IsReady ? _sectionsProvider.NotNull() : _builtInGuiSettingsProvider.GuiSectionsProvider;
            try
            {
                return GetSectionInternal<T>(sectionsProvider);
            }
            catch (SerializationException e)
            {
                // A section the chosen provider cannot deserialize is replaced by the built-in
                // one, which then stays cached for that type until the next Reset.
                return GetSectionInternal<T>(_builtInGuiSettingsProvider.GuiSectionsProvider);
            }
        }

        public void SetSectionProvider(IGuiSettingsSectionsProvider sectionsProvider)
        {
            Reset();

            _sectionsProvider = sectionsProvider;
            // Readiness turns on only after the new provider is stored.
            IsReady = true;
        }

        private void OnCIdMainConnectionManagerNotReady()
        {
            Reset();
        }

        private void Reset()
        {
            _memoryCache.Clear();
            IsReady = false;
        }

        private T GetSectionInternal<T>(IGuiSettingsSectionsProvider sectionsProvider)
        {
            var sectionType = typeof(T);
            if (_memoryCache.TryGetValue(sectionType, out var cachedSection))
                return cachedSection.CastTo<T>();
            var section = sectionsProvider.GetSection(sectionType);
            _memoryCache.Add(sectionType, section);
            return section.CastTo<T>();
        }

        public void Dispose()
        {
            _cIdMainConnectionManager.NotReady -= OnCIdMainConnectionManagerNotReady;
        }
    }
}
