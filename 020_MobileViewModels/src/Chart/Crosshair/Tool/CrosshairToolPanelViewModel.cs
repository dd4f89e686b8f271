/*
 * Runs the crosshair tool for one panel. It builds two crosshair panel view models, one for the
 * chart's prime crosshair and one for its measure crosshair. It switches them on and off as the
 * chart's selected-tools panel and crosshair settings change on the UI thread. Touches go to the
 * measure crosshair while measuring and to the prime one otherwise. Whenever either model updates
 * and both sit on this panel, it passes their prices and bar indices to the shared distance
 * service.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Core.Container.Attributes;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
	/// <summary>
	/// PerDependency: one per panel. It pairs a primary and a measuring crosshair on that panel
	/// and reports the distance between them.
	/// </summary>
	[Export(InstanceKind.PerDependency, "Chart", typeof(ICrosshairToolPanelViewModel))]
	public class CrosshairToolPanelViewModel : ViewModel, ICrosshairToolPanelViewModel
	{
		private readonly ICrosshairDistanceMeasureService _distanceMeasureService;
		/// <summary>
		/// The prime and measure models come from the chart's tool model, so the chart's panels
		/// share them; PanelId tells which panel last set each one.
		/// </summary>
		private readonly ICrosshairModel _measureCrosshair;
		private readonly IPriceDistanceFormatter _priceDistanceFormatter;
		private readonly ICrosshairModel _primeCrosshair;
		private bool _isActive;
		private bool _isMeasureActive;

		public CrosshairToolPanelViewModel(
			IPanelContext panelContext,
			ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
			[NotNull] ICrosshairDistanceMeasureService distanceMeasureService,
			IPriceDistanceFormatter priceDistanceFormatter)
		{
			PanelContext = panelContext;
			_distanceMeasureService = distanceMeasureService;
			_priceDistanceFormatter = priceDistanceFormatter;

			var toolModel = PanelContext.ChartContext.CrosshairToolModel;
			_primeCrosshair = toolModel.Prime;
			_measureCrosshair = toolModel.Measure;

			PrimaryCrosshairPanelViewModel = crosshairPanelViewModelFactory.Create(_primeCrosshair, PanelContext);
			MeasureCrosshairPanelViewModel = crosshairPanelViewModelFactory.Create(_measureCrosshair, PanelContext);

			ColorsViewModel = PanelContext.ChartContext.ColorsViewModel;
			// Subscribed here and removed in Dispose. The handlers fire for updates from any panel
			// and are filtered in UpdateDistance.
			SubscribeToCrosshairs();

			// Both settings lead to one handler that reads both current values, so the order of
			// changes does not matter.
			PanelContext.ChartContext.ThreadSafeChartContext.CrosshairContext.ChangedInUiThread += ActivateOrDeactivate;
			PanelContext.ChartContext.ThreadSafeChartContext.SelectedToolsPanelContext.ChangedInUiThread += ActivateOrDeactivate;
		}

		public IPanelContext PanelContext { get; }
		public IChartColorsForUIThreadViewModel ColorsViewModel { get; }
		public ICrosshairPanelViewModel PrimaryCrosshairPanelViewModel { get; }
		public ICrosshairPanelViewModel MeasureCrosshairPanelViewModel { get; }

		public bool IsActive
		{
			get => _isActive;
			private set
			{
				// Raises PropertyChanged even when the value is unchanged.
				_isActive = value;
				RaisePropertyChanged(nameof(IsActive));
			}
		}

		public bool IsMeasureActive
		{
			get => _isMeasureActive;
			private set
			{
				_isMeasureActive = value;
				RaisePropertyChanged(nameof(IsMeasureActive));
			}
		}

		/// <summary>
		/// The four events forward subscriptions to the inner view models, so handlers fire on
		/// their activation changes, which are guarded against repeats.
		/// </summary>
		public event Action Activated
		{
			add => PrimaryCrosshairPanelViewModel.Activated += value;
			remove => PrimaryCrosshairPanelViewModel.Activated -= value;
		}

		public event Action Deactivated
		{
			add => PrimaryCrosshairPanelViewModel.Deactivated += value;
			remove => PrimaryCrosshairPanelViewModel.Deactivated -= value;
		}

		public event Action MeasureActivated
		{
			add => MeasureCrosshairPanelViewModel.Activated += value;
			remove => MeasureCrosshairPanelViewModel.Activated -= value;
		}

		public event Action MeasureDeactivated
		{
			add => MeasureCrosshairPanelViewModel.Deactivated += value;
			remove => MeasureCrosshairPanelViewModel.Deactivated -= value;
		}

		public void Activate()
		{
			// Sets IsActive even when already active; the inner Activate then does nothing.
			IsActive = true;
			PrimaryCrosshairPanelViewModel.Activate();
		}

		/// <summary>
		/// After the prime view and the measure tool go off, both shared models are deactivated
		/// directly. This also clears a model whose view was never active here.
		/// </summary>
		public void Deactivate()
		{
			IsActive = false;
			PrimaryCrosshairPanelViewModel.Deactivate();
			DeactivateMeasure();
			_primeCrosshair.Deactivate();
			_measureCrosshair.Deactivate();
		}

		public void ActivateMeasure()
		{
			// Repeated calls do nothing.
			if (IsMeasureActive)
				return;

			IsMeasureActive = true;
			MeasureCrosshairPanelViewModel.Activate();
		}

		public void DeactivateMeasure()
		{
			if (!IsMeasureActive)
				return;

			IsMeasureActive = false;
			MeasureCrosshairPanelViewModel.Deactivate();
		}

		/// <summary>
		/// Only one crosshair moves per touch, and each inner view model ignores the point while
		/// inactive.
		/// </summary>
		public void SetDesiredChartPoint(PixelCoordinates pixelCoordinates)
		{
			if (IsMeasureActive)
				MeasureCrosshairPanelViewModel.SetDesiredChartPoint(pixelCoordinates);
			else
				PrimaryCrosshairPanelViewModel.SetDesiredChartPoint(pixelCoordinates);
		}

		/// <summary>
		/// Example: moving the selected tools panel away from the crosshair tears down measure and
		/// prime. Choosing the crosshair with measure turned on activates prime first, then
		/// measure.
		/// </summary>
		private void ActivateOrDeactivate()
		{
			var state = PanelContext.ChartContext.ThreadSafeChartContext.SelectedToolsPanelContext.UiThreadValue;
			var crosshairToolState = PanelContext.ChartContext.ThreadSafeChartContext.CrosshairContext.UiThreadValue;

			if (state != SelectedToolsPanel.Crosshair)
			{
				DeactivateMeasure();
				Deactivate();
				return;
			}

			Activate();

			if (crosshairToolState.IsMeasureTurnedOn)
				ActivateMeasure();
			else
				DeactivateMeasure();
		}

		private void SubscribeToCrosshairs()
		{
			_measureCrosshair.Updated += UpdateDistance;
			_primeCrosshair.Updated += UpdateDistance;
		}

		private void UnsubscribeFromCrosshairs()
		{
			_measureCrosshair.Updated -= UpdateDistance;
			_primeCrosshair.Updated -= UpdateDistance;
		}

		private void UpdateDistance()
		{
			// Both crosshairs must have last been set on this panel; otherwise this panel leaves
			// the distance alone.
			if (_primeCrosshair.PanelId != PanelContext.PanelId || _measureCrosshair.PanelId != PanelContext.PanelId)
				return;

			// The X indices of the two crosshairs go to the service as start and end bar indices,
			// and their prices as the price range.
			var priceStart = _primeCrosshair.XIndex;
			var priceEnd = _measureCrosshair.XIndex;

			_distanceMeasureService.UpdateIfNeeded(_primeCrosshair.Price, _measureCrosshair.Price, priceStart, priceEnd, _priceDistanceFormatter);
		}

		/// <summary>
		/// Detaches from the chart contexts and the crosshair models, then disposes both inner view
		/// models; the shared models themselves stay alive.
		/// </summary>
		public void Dispose()
		{
			PanelContext.ChartContext.ThreadSafeChartContext.CrosshairContext.ChangedInUiThread -= ActivateOrDeactivate;
			PanelContext.ChartContext.ThreadSafeChartContext.SelectedToolsPanelContext.ChangedInUiThread -= ActivateOrDeactivate;
			UnsubscribeFromCrosshairs();
			PrimaryCrosshairPanelViewModel.Dispose();
			MeasureCrosshairPanelViewModel.Dispose();
		}
	}
}
