using System;

namespace Core.GuiSettings.Model
{
    public interface IGuiSettingsSectionsProvider
    {
        GUISettingsInfo Info { get; }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a type that is not a known section.
        /// </summary>
        ISettingsSection GetSection(Type sectionType);
    }
}
