/*
 * Adapts a plain delegate to IRepositoryItemsConverter: each Convert call hands the source item to
 * the stored function and returns its result unchanged.
 */
using System;

namespace Common.Domain.Repositories.Collections.Converting
{
    /// <summary>
    /// A converter that runs the function it was given.
    /// </summary>
    public class FuncRepositoryItemsConverter<TSource, TResult> : IRepositoryItemsConverter<TSource, TResult>
    {
        private readonly Func<TSource, TResult> _converterFunc;

        public FuncRepositoryItemsConverter(Func<TSource, TResult> converterFunc)
        {
            _converterFunc = converterFunc;
        }

        public TResult Convert(TSource source)
        {
            // The function runs on every call with no caching, so converting the same item twice
            // runs it, and any side effects it has, twice.
            return _converterFunc(source);
        }
    }
}
