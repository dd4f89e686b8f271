/*
 * Creates a repository filter for main-thread drawings, given a callback that returns the symbol
 * name.
 */
using Common.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Drawings;
using System;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingFilterFactory
    {
        IRepositoryItemsFilter<IMainThreadDrawing> Create(Func<String> getSymbolName);
    }
}
