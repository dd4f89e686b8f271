/*
 * Tracks a nullable current bar index for a chart context passed to Initialize, exposes a Changed
 * event and is disposable.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Services
{
    public interface ICurrentBarUIThreadService : IDisposable
    {
        [UsedImplicitly]
        event Action Changed;

        void Initialize(IChartContext chartContext);

        int? Index { get; }
    }
}
