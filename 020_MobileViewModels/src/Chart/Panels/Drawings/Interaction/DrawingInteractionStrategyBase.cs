/*
 * Generic base for drawing interaction strategies. Each public method casts the untyped drawing
 * view model to TViewModel and forwards it to a protected hook that subclasses override. It also
 * remembers which drawings still need a default location: a drawing flagged by the subclass check
 * stays flagged until SetDefaultLocation runs for it, or until the viewport changes in anything
 * other than its margins. Transformation notifications raise CanSetDefaultLocationChanged so
 * listeners can retry placement, and Dispose detaches the viewport handler before calling
 * DisposeResources.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Panels.Drawings.Interaction
{
    public abstract class DrawingInteractionStrategyBase<TViewModel> : IDrawingInteractionStrategy
        where TViewModel : IChartDrawingViewModel
    {
        protected IPanelContext PanelContext { get; }
        protected IViewWithSize GridArea { get; }
        public abstract IEnumerable<DrawingType> SupportedDrawingTypes { get; }

        /// <summary>
        /// Drawings the subclass has reported as needing placement. Entries are added once, removed
        /// by SetDefaultLocation, and cleared by OnViewPortChanged.
        /// </summary>
        private readonly List<IChartDrawingViewModel> _drawingViewModelForForceDefaultLocationSet =
            new List<IChartDrawingViewModel>();

        protected IChartContext ChartContext => PanelContext.ChartContext;

        protected DrawingInteractionStrategyBase(IPanelContext panelContext, IViewWithSize gridArea)
        {
            PanelContext = panelContext;
            GridArea = gridArea;
            PanelContext.ChartContext.ViewPort.Changed += OnViewPortChanged;
        }

        public event System.Action CanSetDefaultLocationChanged;

        public void InitializeTransformation(IChartDrawingViewModel chartDrawingViewModel)
        {
            // The explicit cast throws InvalidCastException if a drawing of another view model
            // type is passed in.
            OnInitializeTransformation((TViewModel) chartDrawingViewModel);
        }

        public void NotifyPriceTransformationChanged(IChartDrawingViewModel chartDrawingViewModel)
        {
            OnPriceTransformationChanged((TViewModel)chartDrawingViewModel);
            // Raised after the subclass hook so that listeners retry placement with the updated
            // transformation.
            RaiseCanSetDefaultLocationChanged();
        }

        public void NotifyDateTimeTransformationChanged(IChartDrawingViewModel chartDrawingViewModel)
        {
            OnDateTimeTransformationChanged((TViewModel)chartDrawingViewModel);
            RaiseCanSetDefaultLocationChanged();
        }

        public virtual bool CanSetDefaultLocation()
        {
            // A zero width or height means the grid has no usable size yet, so no default location
            // can be computed from it.
            return GridArea.Height != 0 && GridArea.Width != 0;
        }

        public bool NeedSetDefaultLocation(IChartDrawingViewModel chartDrawingViewModel)
        {
            // A drawing that is already flagged answers true without asking the subclass again,
            // even if its own check would now say false.
            if (_drawingViewModelForForceDefaultLocationSet.Contains(chartDrawingViewModel))
            {
                return true;
            }
            if (!NeedSetDefaultLocation((TViewModel)chartDrawingViewModel))
            {
                return false;
            }
            // The Contains check above keeps each drawing in the list at most once.
            _drawingViewModelForForceDefaultLocationSet.Add(chartDrawingViewModel);
            return true;
        }
        public void SetDefaultLocation(IChartDrawingViewModel chartDrawingViewModel)
        {
            SetDefaultLocation((TViewModel)chartDrawingViewModel);
            // Removal happens only after the subclass has placed the drawing, so an exception
            // during placement leaves it flagged.
            _drawingViewModelForForceDefaultLocationSet.Remove(chartDrawingViewModel);
        }

        public bool IsTapedInDrawing(IChartDrawingViewModel chartDrawingViewModel, PixelCoordinates pixelCoordinates)
        {
            return IsTapedInDrawing((TViewModel) chartDrawingViewModel, pixelCoordinates);
        }

        public void Scroll(IChartDrawingViewModel chartDrawingViewModel, PixelCoordinates pixelCoordinates,
            PixelDelta pixelDelta)
        {
            Scroll((TViewModel) chartDrawingViewModel, pixelCoordinates, pixelDelta);
        }

        public void EndScroll(IChartDrawingViewModel chartDrawingViewModel)
        {
            EndScroll((TViewModel) chartDrawingViewModel);
        }

		private void OnViewPortChanged(ViewPortFields fields)
		{
			// Margin-only changes keep the flags. Any other viewport change forgets them, so the
			// next check asks the subclass afresh.
			if (fields != ViewPortFields.Margins)
			{
				_drawingViewModelForForceDefaultLocationSet.Clear();
			}
		}

        private void RaiseCanSetDefaultLocationChanged()
        {
            CanSetDefaultLocationChanged.Raise();
        }

        protected virtual void EndScroll(TViewModel chartDrawingViewModel)
        {
        }
        protected virtual void OnInitializeTransformation(TViewModel chartDrawingViewModel)
        {
        }
        protected virtual void OnPriceTransformationChanged(TViewModel chartDrawingViewModel)
        {
        }
        protected virtual void OnDateTimeTransformationChanged(TViewModel chartDrawingViewModel)
        {
        }
        protected abstract bool NeedSetDefaultLocation(TViewModel chartDrawingViewModel);
        protected abstract void SetDefaultLocation(TViewModel chartDrawingViewModel);
        protected abstract bool IsTapedInDrawing(TViewModel viewModel, PixelCoordinates pixelCoordinates);
        protected abstract void Scroll(TViewModel chartDrawingViewModel, PixelCoordinates pixelCoordinates,
            PixelDelta pixelDelta);

        protected virtual void DisposeResources()
        {
        }

        public void Dispose()
        {
            // Unsubscribes from the viewport first, then lets subclasses release their own
            // resources.
            PanelContext.ChartContext.ViewPort.Changed -= OnViewPortChanged;
            DisposeResources();
        }
    }
}
