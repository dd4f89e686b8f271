/*
 * Exposes the spark chart period held in the injected memento. Reads and writes go straight to
 * that memento, and Changed is raised only when a write changes the value.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Settings;

namespace Mobile.ViewModels.Persistence
{
    /// <summary>
    /// Single, so all consumers share one period and one Changed event.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISparkChartSettingsStorage))]
    public class SparkChartSettingsStorage : ISparkChartSettingsStorage
    {
        private readonly SparkChartSettingsMemento _sparkChartSettingsMemento;

        public SparkChartSettingsStorage(SparkChartSettingsMemento sparkChartSettingsMemento)
        {
            _sparkChartSettingsMemento = sparkChartSettingsMemento;
        }
        
        public SparkChartPeriod SparkChartPeriod
        {
            get => _sparkChartSettingsMemento.SparkChartPeriod;
            set
            {
                // Writing the current value again returns early without notifying anyone. For
                // example, Day to Day raises nothing. The memento is updated before Changed is
                // raised, so handlers reading SparkChartPeriod see the new value.
                if (_sparkChartSettingsMemento.SparkChartPeriod == value)
                    return;
                
                _sparkChartSettingsMemento.SparkChartPeriod = value;
                
                Changed.Raise();
            }
        }
        
        public event Action Changed;
    }
}
