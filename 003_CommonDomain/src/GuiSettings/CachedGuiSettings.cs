using System;
using Common.Domain.Repositories;
using Core.Framework.Extension.Extensions;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// Keeps the current section of the broker's settings: the built-in one until the server's
    /// settings are in use, then theirs. Updated is raised whenever the kept section is replaced.
    /// </summary>
    public class CachedGuiSettings<TSection> : ICachedGuiSettings<TSection>, IDisposable where TSection : ISettingsSection
    {
        private readonly ICIdGuiSettingsStorage _storage;

        public CachedGuiSettings(ICIdGuiSettingsStorage storage)
        {
            _storage = storage;
            Section = _storage.GetSection<TSection>();
            _storage.IsReadyChanged += OnStorageIsReadyChanged;
        }

        public TSection Section { get; private set; }

        public event Action Updated;

        private void OnStorageIsReadyChanged()
        {
            var section = _storage.GetSection<TSection>();
            if (ReferenceEquals(section, Section))
            {
                return;
            }

            Section = section;
            Updated.Raise();
        }

        public void Dispose()
        {
            _storage.IsReadyChanged -= OnStorageIsReadyChanged;
        }
    }
}
