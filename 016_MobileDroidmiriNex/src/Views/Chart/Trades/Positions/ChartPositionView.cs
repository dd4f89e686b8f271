/*
 * Renders an open position on the chart as a frame stacking its entry-price marker and stop-loss
 * and take-profit views. For each protection there are two views, a real ProtectionView and a
 * FakeProtectionView, both bound to the same view model. Converters on the protection state decide
 * which one is visible. A state change also schedules that view's on-demand inflation through the
 * resolved IViewActionScheduler. AddSubviews has to create the children before CreateBindings can
 * bind to them.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Views;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions
{
	public class ChartPositionView : BindableFrameLayout<ChartPositionView, IChartPositionViewModel>
	{
		private FakeProtectionView _fakeStopLossView;
		private FakeProtectionView _fakeTakeProfitView;
		private PositionEntryPriceView _positionEntryPriceView;

		private ProtectionView _stopLossView;

		private ProtectionView _takeProfitView;

		public ChartPositionView(Context context) : base(context)
		{
		}

		public ChartPositionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
		{
		}

		/// <summary>
		/// Resolved from the root container on every access rather than cached.
		/// </summary>
		private IViewActionScheduler ViewActionScheduler => RootResolver.Instance.Resolve<IViewActionScheduler>();

		protected override void AddSubviews()
		{
			// Without a Context no children are created, and every child field stays null.
			if(Context == null)
			{
				return;
			}

			_positionEntryPriceView = new PositionEntryPriceView(Context, null);
			_fakeStopLossView = new FakeProtectionView(Context, null);
			_fakeTakeProfitView = new FakeProtectionView(Context, null);
			_stopLossView = new ProtectionView(Context, null);
			_takeProfitView = new ProtectionView(Context, null);

			// Protection views start hidden; only the visibility bindings below reveal them.
			_fakeStopLossView.Visibility = ViewStates.Gone;
			_fakeTakeProfitView.Visibility = ViewStates.Gone;
			_stopLossView.Visibility = ViewStates.Gone;
			_takeProfitView.Visibility = ViewStates.Gone;

			// FrameLayout draws later children on top, so the entry-price marker added last sits
			// above every protection view.
			AddView(_fakeStopLossView);
			AddView(_fakeTakeProfitView);
			AddView(_stopLossView);
			AddView(_takeProfitView);
			AddView(_positionEntryPriceView);
		}

		/// <summary>
		/// Each converter is checked independently, so a state that makes both the real and fake
		/// views visible schedules inflation for both.
		/// </summary>
		private void SetStopLossState(ProtectionViewModelState state)
		{
			if(ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
			{
				ScheduleInflateOnDemand(_stopLossView);
			}

			if(FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
			{
				ScheduleInflateOnDemand(_fakeStopLossView);
			}
		}

		private void SetTakeProfitState(ProtectionViewModelState state)
		{
			if(ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
			{
				ScheduleInflateOnDemand(_takeProfitView);
			}

			if(FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
			{
				ScheduleInflateOnDemand(_fakeTakeProfitView);
			}
		}

		/// <summary>
		/// Inflation is deferred to the scheduler at Normal priority; the null-conditional skips a
		/// view that AddSubviews never created.
		/// </summary>
		private void ScheduleInflateOnDemand(IInflateOnDemand inflateOnDemand)
		{
			ViewActionScheduler.InvokeOrSchedule(() => inflateOnDemand?.InflateOnDemand(), InflatePriority.Normal, _inflateCancellationToken);
		}

		protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartPositionView, IChartPositionViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);

			// The entry-price view's bounds follow the whole view model, while each protection
			// view gets its own view model and visibility binding.
			bindingSet.BindBounds(_positionEntryPriceView, vm => vm)
					  .BindOneWayNullifyOnDispose(_positionEntryPriceView, (v, value) => v.DataContext = value, vm => vm.EntryPrice)
					  .BindOneWayNullifyOnDispose(_takeProfitView, (v, value) => v.DataContext = value, vm => vm.TakeProfit)
					  .BindVisibility(_takeProfitView, vm => vm.TakeProfit.State, ProtectionStateToViewStatesConverter.Instance)
					  .BindOneWayNullifyOnDispose(_stopLossView, (v, value) => v.DataContext = value, vm => vm.StopLoss)
					  .BindVisibility(_stopLossView, vm => vm.StopLoss.State, ProtectionStateToViewStatesConverter.Instance)
					  .BindOneWayNullifyOnDispose(_fakeStopLossView, (v, value) => v.DataContext = value, vm => vm.StopLoss)
					  .BindOneWayNullifyOnDispose(_fakeTakeProfitView, (v, value) => v.DataContext = value, vm => vm.TakeProfit)
					  .BindVisibility(_fakeStopLossView, vm => vm.StopLoss.State, FakeProtectionStateToViewStatesConverter.Instance)
					  .BindVisibility(_fakeTakeProfitView, vm => vm.TakeProfit.State, FakeProtectionStateToViewStatesConverter.Instance)
					  .BindOneWay(this, (v, value) => v.SetStopLossState(value), vm => vm.StopLoss.State)
					  .BindOneWay(this, (v, value) => v.SetTakeProfitState(value), vm => vm.TakeProfit.State);
		}
	}
}
