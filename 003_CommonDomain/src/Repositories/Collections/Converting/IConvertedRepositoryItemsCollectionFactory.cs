/*
 * Builds a disposable collection whose items are the source items passed through the converter.
 */
namespace Common.Domain.Repositories.Collections.Converting
{
    public interface IConvertedRepositoryItemsCollectionFactory
    {
        IDisposableRepositoryItems<TResult> Create<TSource, TResult>(IRepositoryItems<TSource> sourceRepositoryItems, IRepositoryItemsConverter<TSource, TResult> repositoryItemsConverter);
    }
}
