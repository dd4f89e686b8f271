/*
 * Creates a new in-memory sections provider on each call, wrapping the given settings and version.
 */
using Core.Container.Attributes;
using Core.GuiSettings.Model;

namespace Common.Infrastructure.Server.GuiSettings
{
    [Export(InstanceKind.Single, typeof(IInMemoryGuiSettingsSectionsProviderFactory))]
    public class InMemoryGuiSettingsSectionsProviderFactory : IInMemoryGuiSettingsSectionsProviderFactory
    {
        /// <summary>
        /// The factory keeps no state, so providers made by separate calls share nothing beyond the
        /// settings object passed in.
        /// </summary>
        public IGuiSettingsSectionsProvider Create(GUISettings settings, string version)
        {
            return new InMemoryGuiSettingsSectionsProvider(settings, version);
        }
    }
}
