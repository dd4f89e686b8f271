/*
 * Exposes a lookup from memento type to a factory that returns the initializer for that type; its
 * single entry maps ChartSettingsServiceMemento.
 */
using Common.Infrastructure.Persistence.Initialization;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Persistence;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Persistence
{
    [Export(InstanceKind.Single, typeof(IMementoInitializersPartialMap))]
    public class MementoInitializersMap : IMementoInitializersPartialMap
    {
        public MementoInitializersMap(
            Lazy<ChartSettingsServiceMementoInitializer> 
            chartSettingsServiceMementoInitializer)
        {
            // The Lazy wrapper defers building the chart settings initializer until the factory is
            // first invoked, and every later call returns that same instance.
            InitializersByType = new Dictionary<Type, Func<IMementoInitializer>>
            {
                [typeof(ChartSettingsServiceMemento)] = () => chartSettingsServiceMementoInitializer.Value
            };
        }

        public Dictionary<Type, Func<IMementoInitializer>> InitializersByType { get; }
    }
}
