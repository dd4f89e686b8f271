/*
 * Index-only read access to a series whose elements must be value types.
 */
namespace Common.Domain.DataSeries
{
    public interface IReadOnlyDataSeries<T>
        where T : struct
    {
        T this[int index] { get; }
    }
}
