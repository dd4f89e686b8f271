using Common.Domain.Application.Ready;
using Common.Domain.Repositories;
using Core.GuiSettings.Model;

namespace Common.Domain.GuiSettings
{
    /// <summary>
    /// One section of the broker's settings, ready while the settings received from the server are
    /// in use; before that, Section gives the built-in section.
    /// </summary>
    public class GuiSettings<TSection> : ReadyStatusWrapper, IGuiSettings<TSection> where TSection : ISettingsSection
    {
        private readonly ICIdGuiSettingsStorage _storage;

        public GuiSettings(ICIdGuiSettingsStorage storage)
            : base(storage)
        {
            _storage = storage;
        }

        public TSection Section => _storage.GetSection<TSection>();
    }
}
