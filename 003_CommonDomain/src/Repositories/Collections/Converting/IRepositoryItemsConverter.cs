/*
 * Maps one source item to a result; contravariant in the source, covariant in the result.
 */
namespace Common.Domain.Repositories.Collections.Converting
{
    public interface IRepositoryItemsConverter<in TSource, out TResult>
    {
        TResult Convert(TSource source);
    }
}
