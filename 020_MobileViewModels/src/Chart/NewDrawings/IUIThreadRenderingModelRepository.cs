/*
 * Disposable repository exposing the current rendering models as repository items.
 */
using System;
using Common.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    public interface IUIThreadRenderingModelRepository : IDisposable
    {
        IRepositoryItems<IRenderingModel> Items { get; }
    }
}
