/*
 * Wraps one chart drawing for a panel and keeps two values in thread-safe fields: whether this
 * drawing is the selected one, and its line parameters. Selection flows both ways through the
 * selected-drawing service: setting IsSelected writes the service, and the service's Changed event
 * recomputes IsSelected. Drawing.Updated rebuilds the line parameters from the drawing. Dispose
 * detaches both event handlers and disposes the two fields, so it must be called when the view
 * model is discarded.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Threading;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    public abstract class ChartDrawingViewModel : ViewModel, IChartDrawingViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isSelected;
        private readonly IMobileThreadSafeField<LineParameters> _lineParameters;
        private readonly ISelectedDrawingMainThreadService _selectedDrawingMainThreadService;

        protected readonly IOldLineParametersFactory LineParametersFactory;

        protected ChartDrawingViewModel(
            IMainThreadDrawing drawing,
            IChartContext chartContext,
            ISelectedDrawingMainThreadService selectedDrawingMainThreadService,
            IOldLineParametersFactory lineParametersFactory)
        {
            Drawing = drawing;
            _selectedDrawingMainThreadService = selectedDrawingMainThreadService;
            LineParametersFactory = lineParametersFactory;

            // Drawing and the service are assigned above because IsTheSameDrawingSelected reads
            // both. The events are hooked only after both fields exist, so no handler can run
            // against an unset field.
            _isSelected = MobileThreadSafeFields.CreateMutable(this, IsTheSameDrawingSelected(),
                OnIsSelectedChanged);
            _lineParameters = MobileThreadSafeFields.CreateMutable(this, lineParametersFactory.CreateFromDrawing(drawing));

            _selectedDrawingMainThreadService.Changed += OnSelectedDrawingChanged;

            Drawing.Updated += OnDrawingUpdated;
            ColorsViewModel = chartContext.ColorsViewModel;
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public IMainThreadDrawing Drawing { get; }

        public DrawingType DrawingType => Drawing.DrawingType;

        public bool IsSelected
        {
            get => _isSelected.Get();
            set => _isSelected.Set(value);
        }

        public LineParameters LineParameters
        {
            get => _lineParameters.Get();
            protected set => _lineParameters.Set(value);
        }

        private void OnSelectedDrawingChanged()
        {
            IsSelected = IsTheSameDrawingSelected();
        }

        protected virtual void OnDrawingUpdated()
        {
            LineParameters = LineParametersFactory.CreateFromDrawing(Drawing);
        }

        private bool IsTheSameDrawingSelected()
        {
            return _selectedDrawingMainThreadService.SelectedDrawing == Drawing;
        }

        private void OnIsSelectedChanged(bool latestValue)
        {
            if (latestValue)
            {
                _selectedDrawingMainThreadService.SelectedDrawing = Drawing;
            }
            else if (_selectedDrawingMainThreadService.SelectedDrawing == Drawing)
            {
                _selectedDrawingMainThreadService.SelectedDrawing = null;
            }

            OnSelectionChanged(latestValue);
        }

        /// <summary>
        /// Hook for derived view models, run after the service has been updated.
        /// </summary>
        protected virtual void OnSelectionChanged(bool latestValue)
        {
        }

        public virtual void Dispose()
        {
            _selectedDrawingMainThreadService.Changed -= OnSelectedDrawingChanged;

            Drawing.Updated -= OnDrawingUpdated;

            _lineParameters.Dispose();
            _isSelected.Dispose();
        }
    }
}
