/*
 * Extends a value source with a setter that replaces the value it holds.
 */
namespace Common.Domain.ValueSources
{
    public interface IVariableValueSource<TValue> : IValueSource<TValue>
    {
        void SetValue(TValue value);
    }
}
