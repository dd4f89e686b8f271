/*
 * General settings tab: pick a timezone offset and a language from their lists, toggle the status
 * panel and sounds, and show a never-null version string.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Settings
{
    public interface IGeneralSettingsTabViewModel : ITabViewModel
    {
        IEnumerable<TimeSpan> TimezoneOffsets { get; }

        TimeSpan TimezoneOffset { get; set; }

        IEnumerable<LanguageViewModel> Languages { get; }

        LanguageViewModel SelectedLanguage { get; set; }

        bool ShowStatusPanel { get; set; }

        bool EnableSounds { get; set; }

        [NotNull]
        string Version { get; }
    }
}
