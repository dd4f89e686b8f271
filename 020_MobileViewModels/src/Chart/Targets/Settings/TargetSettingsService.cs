/*
 * Single shared holder of the show-all-levels setting, reading and writing it directly on the
 * memento.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart.Targets.Settings
{
    [Export(InstanceKind.Single, "Chart", typeof(ITargetSettingsService))]
    public class TargetSettingsService : ITargetSettingsService
    {
        private readonly TargetSettingsMemento _memento;

        public TargetSettingsService(TargetSettingsMemento memento)
        {
            _memento = memento;
        }

        public event Action Updated;

        public bool DisplayAllSupportResistances
        {
            get => _memento.DisplayAllSupportResistances;
            set
            {
                // Assigning the current value changes nothing and raises no event, so subscribers
                // such as the target view model rebuild only on a real change.
                if (_memento.DisplayAllSupportResistances == value)
                    return;

                _memento.DisplayAllSupportResistances = value;
                Updated.Raise();
            }
        }
    }
}
