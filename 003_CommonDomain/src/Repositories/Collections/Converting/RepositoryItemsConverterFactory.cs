/*
 * Wraps a plain conversion function in a repository items converter.
 */
using System;
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Collections.Converting
{
    [Export(InstanceKind.Single, typeof(IRepositoryItemsConverterFactory))]
    public class RepositoryItemsConverterFactory : IRepositoryItemsConverterFactory
    {
        public IRepositoryItemsConverter<TSource, TResult> Create<TSource, TResult>(Func<TSource, TResult> converterFunc)
        {
            return new FuncRepositoryItemsConverter<TSource, TResult>(converterFunc);
        }
    }
}
