/*
 * Contract for one chart panel. It exposes the chart and panel contexts, the scale mode and
 * precision, and sub view models for options, crosshair, plot type, indicator lines, titles,
 * drawings, colors and period separators. Callers can add and remove indicators, and
 * ChangePosition takes a desired X coordinate with a coercion mode, while subscribers to
 * PositionChangeRequested receive change arguments. ScaleToFit and ScaleToFitIfNeeded go with the
 * ScaledToFit event, and GetYTransformationForScaleToFit supplies a Y transformation for fitting.
 * RedrawRequired tells listeners that the panel should be drawn again. The panel notifies property
 * changes and is disposable.
 */
using System;
using System.ComponentModel;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title;
using Common.ViewModels.Charts;

namespace Mobile.ViewModels.Chart.Panels
{
	public interface IPanelViewModel : IDisposable, INotifyPropertyChanged
	{
		event Action RedrawRequired;

		IChartContext ChartContext { get; }
			
		IPanelContext PanelContext { get; }
		
		/// <summary>
		/// The precision is a plain int here; the source it comes from is exposed separately
		/// through ScalePrecisionValueSource.
		/// </summary>
		int ScalePrecision { get; }

		IChartOptionsViewModel ChartOptionsViewModel { get; }

		ISizeProvider SizeProvider { get; }

		ScaleMode ScaleMode { get; set; }

		ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }

		IScalePrecisionValueSource ScalePrecisionValueSource { get; }

		IChartContextViewModel ChartContextViewModel { get; }

		IPlotTypeViewModel PlotTypeViewModel { get; }

		IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }

		IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }

		IUIThreadDrawingViewModelCollection DrawingViewModelCollection { get; }

		IChartColorsForUIThreadViewModel ColorsViewModel { get; }

		IIsPeriodSeparatorsVisibleViewModel IsPeriodSeparatorsVisibleViewModel { get; }

		void AddIndicator(UIThreadIndicatorSettings indicatorSettings);

		void ChangePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode);

		event Action<ChartXCoordinateChangeArgs> PositionChangeRequested;
		
		/// <summary>
		/// The bool result tells the caller whether the removal took place.
		/// </summary>
		bool TryToRemoveIndicator(UIThreadIndicatorSettings indicatorSettings);

		void ScaleToFit();

		void ScaleToFitIfNeeded();

		event Action ScaledToFit;

		IYTransformation GetYTransformationForScaleToFit();

		double[] GetHorizontalLines();
	}
}
