/*
 * Creates each requested value source as a new instance bound to the main thread, seeded with the
 * given initial value.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    [Export(InstanceKind.Single, typeof(IVariableValueSourceFactory))]
    public class VariableValueSourceFactory : IVariableValueSourceFactory
    {
        public IVariableValueSource<TValue> Create<TValue>(TValue initialValue = default(TValue))
        {
            return new VariableValueSource<TValue>(initialValue, ThreadKind.Main);
        }
    }
}
