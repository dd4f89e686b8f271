/*
 * Creates variable value sources, starting from the type's default when no initial value is given.
 */
namespace Common.Domain.ValueSources
{
    public interface IVariableValueSourceFactory
    {
        IVariableValueSource<TValue> Create<TValue>(TValue initialValue = default(TValue));
    }
}
