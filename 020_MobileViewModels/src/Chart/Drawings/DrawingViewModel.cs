/*
 * Expandable list entry for one drawing. Its title comes from the drawing type, and a command
 * removes the drawing from the repository. Its items are the parameter rows built once at
 * construction. Dispose releases the command and every item, then the base. A second Dispose is
 * reported through the dev-fail service and does nothing more.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IDrawingViewModel))]
    public class DrawingViewModel : ExpandableViewModelBase<IParameterViewModel>, IDrawingViewModel
    {
        private readonly IDevFailService _devFailService;
        private readonly IParameterViewModel[] _items;

        private bool _disposed;

        public DrawingViewModel(
            IMainThreadDrawing drawing,
            IMainThreadDrawingRepository drawingRepository,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IDrawingParameterCollectionFactory drawingParameterCollectionFactory,
            IDevFailService devFailService)
            : base(mobileRelayCommandFactory)
        {
            _devFailService = devFailService;
            Title = drawing.DrawingType.ToDisplayName();
            // The lambda captures the drawing and repository, so running the command later still
            // removes this exact drawing.
            RemoveCommand = mobileRelayCommandFactory.Create(
                () => { drawingRepository.Remove(drawing); });

            // Built once; Items returns this same array every time, so the rows are not recreated
            // on each read.
            _items = drawingParameterCollectionFactory.Create(drawing);
        }

        public string Title { get; }
        public IMobileCommand RemoveCommand { get; }

        public override void Dispose()
        {
            // A repeat call reports through the dev-fail service and returns before anything is
            // disposed a second time.
            if (_disposed)
            {
                _devFailService.FailIfNeeded(
                    $@"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
                return;
            }

            // Set before disposing the children, so a re-entrant Dispose during cleanup takes the
            // early return.
            _disposed = true;

            RemoveCommand.Dispose();

            // This view model owns the rows the collection factory created, so it disposes each of
            // them here.
            _items.DisposeAll();

            base.Dispose();
        }

        public override System.Collections.Generic.IEnumerable<IParameterViewModel> Items => _items;
    }
}
