/*
 * Wraps a plain conversion function as a repository items converter.
 */
using System;

namespace Common.Domain.Repositories.Collections.Converting
{
    public interface IRepositoryItemsConverterFactory
    {
        IRepositoryItemsConverter<TSource, TResult> Create<TSource, TResult>(Func<TSource, TResult> converterFunc);
    }
}
