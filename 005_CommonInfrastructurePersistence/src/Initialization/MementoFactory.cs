/*
 * Creates a memento object of the requested type through its parameterless constructor, then runs
 * the initializer that the injected map returns for that type, if any. Both steps are timed as one
 * trace-level bootstrap performance event.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using System;

namespace Common.Infrastructure.Persistence.Initialization
{
    [Export( InstanceKind.Single , typeof( IMementoFactory ) )]
    public class MementoFactory : IMementoFactory
    {
        private readonly IMementoInitializersMap _mementoInitializersMap;

        public MementoFactory( IMementoInitializersMap mementoInitializersMap )
        {
            _mementoInitializersMap = mementoInitializersMap;
        }

        public object Create(Type type)
        {
            // The using block disposes the measurement only after the memento is created and
            // initialized, so the timing covers both steps.
            using ( StartupPerformanceService.Instance.Measure( "Create memento: " + type.Name , PerformanceEventLevel.Trace ,PerformanceEventKind.Bootstrap) )
            {
                var memento = Activator.CreateInstance( type );
                InitializeMementoIfNeeded( type , memento );
                return memento;
            }
        }

        private void InitializeMementoIfNeeded(Type type , object memento)
        {
            IMementoInitializer initializer = _mementoInitializersMap.TryGetInitializerByMementoType( type );
            initializer?.Initialize( memento );
        }
    }
}
