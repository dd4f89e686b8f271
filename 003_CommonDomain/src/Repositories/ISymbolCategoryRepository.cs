/*
 * Finds a category by id, given the symbol name and id, or returns a default.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Symbols;

namespace Common.Domain.Repositories
{
    public interface ISymbolCategoryRepository : IDisposable, IReadyStatusProvider
    {
        ISymbolCategory GetCategoryByIdOrDefault(long categoryId, string symbolName, long symbolId);
    }
}
