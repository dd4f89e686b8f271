/*
 * Shows a pending order on the chart as a frame that holds an entry-price view plus real and fake
 * views for its stop loss and take profit. AddSubviews creates the five children and hides the
 * four protection views. CreateBindings then links each child to the view model: the entry-price
 * view to EntryPrice and bounds, and each protection pair to the same StopLoss or TakeProfit view
 * model. Each view's visibility comes from one of two state converters. The same state changes
 * also schedule the visible views to inflate on demand at low priority.
 */
using System;
using Android.Content;
using Android.Views;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Trades.Protection;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public class ChartPendingOrderView : BindableFrameLayout<ChartPendingOrderView, IChartPendingOrderViewModel>
    {
        private ChartPendingOrderEntryPriceView _entryPriceView;
        private FakeProtectionView _fakeStopLossView;
        private FakeProtectionView _fakeTakeProfitView;
        private ProtectionView _stopLossView;
        private ProtectionView _takeProfitView;

        public ChartPendingOrderView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Resolved from the root container on each access rather than stored.
        /// </summary>
        private IViewActionScheduler ViewActionScheduler => RootResolver.Instance.Resolve<IViewActionScheduler>();

        protected override void AddSubviews()
        {
            // Without a context, no children are created.
            if (Context == null)
                return;

            _entryPriceView = new ChartPendingOrderEntryPriceView(Context, null);
            _fakeStopLossView = new FakeProtectionView(Context, null);
            _fakeTakeProfitView = new FakeProtectionView(Context, null);
            _stopLossView = new ProtectionView(Context, null);
            _takeProfitView = new ProtectionView(Context, null);

            // Protection views start gone, so they take no space until a bound state makes them
            // visible.
            _fakeStopLossView.Visibility = ViewStates.Gone;
            _fakeTakeProfitView.Visibility = ViewStates.Gone;
            _stopLossView.Visibility = ViewStates.Gone;
            _takeProfitView.Visibility = ViewStates.Gone;

            AddView(_fakeStopLossView);
            AddView(_fakeTakeProfitView);
            AddView(_stopLossView);
            AddView(_takeProfitView);
            // Added last, the entry-price view is drawn above the protection views in the frame.
            AddView(_entryPriceView);
        }

        private void SetStopLossState(ProtectionViewModelState state)
        {
            // Inflation is requested only for a view whose converter maps this state to visible.
            // The real and fake views use different converters, so one state can select either,
            // both or neither.
            if (ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_stopLossView);

            if (FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_fakeStopLossView);
        }

        private void SetTakeProfitState(ProtectionViewModelState state)
        {
            if (ProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_takeProfitView);

            if (FakeProtectionStateToViewStatesConverter.Convert(state) == ViewStates.Visible)
                ScheduleInflateOnDemand(_fakeTakeProfitView);
        }

        private void ScheduleInflateOnDemand(IInflateOnDemand inflateOnDemand)
        {
            // InvokeOrSchedule may run the inflation at once or later at low priority. The
            // null-conditional call skips a null view.
            ViewActionScheduler.InvokeOrSchedule(() => inflateOnDemand?.InflateOnDemand(), InflatePriority.Low, _inflateCancellationToken);
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartPendingOrderView, IChartPendingOrderViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The real and fake views of each protection share one view model and differ only in
            // the converter on their visibility. The last two bindings pass each state change to
            // SetStopLossState and SetTakeProfitState to trigger inflation.
            bindingSet.BindBounds(_entryPriceView, vm => vm)
                      .BindOneWayNullifyOnDispose(_entryPriceView, (v, value) => v.DataContext = value, vm => vm.EntryPrice)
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
