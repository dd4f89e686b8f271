using System;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings
{
    /// <summary>
    /// Creates a new DrawingFilter on each call, passing the symbol-name delegate through
    /// unchanged; nothing is cached between callers.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof (IDrawingFilterFactory))]
    public class DrawingFilterFactory : IDrawingFilterFactory
    {
        public IRepositoryItemsFilter<IMainThreadDrawing> Create(Func<string> getSymbolName)
        {
            return new DrawingFilter(getSymbolName);
        }
    }
}
