/*
 * Keeps a copy of the main-thread selected drawing for the UI side. The copy is refreshed from the
 * main-thread service's Changed event, which that service raises from its main-thread setter. It
 * is also copied once at construction through a low-priority main-thread dispatch, so a selection
 * made before subscribing is still picked up.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    [Export(InstanceKind.Single, "Chart", typeof(ISelectedDrawingUIThreadService))]
    public class SelectedDrawingUIThreadService : ISelectedDrawingUIThreadService
    {
        private readonly ISelectedDrawingMainThreadService _mainThreadService;

        public SelectedDrawingUIThreadService(
            ISelectedDrawingMainThreadService mainThreadService,
            IMainThreadDispatcher mainThreadDispatcher)
        {
            _mainThreadService = mainThreadService;
            _mainThreadService.Changed += MainThreadServiceOnChanged;

            mainThreadDispatcher.ExecuteAsync(
                CopySelectedDrawingInMainThread,
                DispatcherPriority.Low);
        }

        public IMainThreadDrawing SelectedDrawing { get; private set; }

        private void MainThreadServiceOnChanged()
        {
            CopySelectedDrawingInMainThread();
        }

        private void CopySelectedDrawingInMainThread()
        {
            SelectedDrawing = _mainThreadService.SelectedDrawing;
        }

        public void Dispose()
        {
            // Only the event subscription is undone here.
            _mainThreadService.Changed -= MainThreadServiceOnChanged;
        }
    }
}
