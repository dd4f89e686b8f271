/*
 * Supplies the filtered settings tabs and a never-null map from tab kind to tab type; it reports
 * readiness and is disposable.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Ready;
using JetBrains.Annotations;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Settings.Tabs
{
    public interface ISettingsTabProvider : IReadyStatusProviderExtended, IDisposable
    {
        IEnumerable<ITabViewModel> FilteredTabViewModels { get; }

        [NotNull]
        Dictionary<SettingTabKind, Type> TabTypeByKind { get; }
    }
}
