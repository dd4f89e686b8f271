/*
 * Hosts a ChartView that is built in code, not in the layout, and is rebuilt whenever the data
 * context or its chart view model changes. The view listens to ChartViewModelCreated on the
 * current data context and remembers that context so the handler can be removed later. The
 * embedded top buttons share the card's view model, and a double tap on the card opens the
 * full-screen chart.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.ViewModels.Chart.EmbeddedChart;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Android.Runtime.Register("ctrader.SymbolInfoChartCardView")]
    public class SymbolInfoChartCardView : BindableView<SymbolInfoChartCardView, ISymbolOverviewChartCardViewModel>
    {
        /// <summary>
        /// This is the context that holds the ChartViewModelCreated subscription; it is replaced
        /// only after resubscribing, so the old one can still be unsubscribed.
        /// </summary>
        private ISymbolOverviewChartCardViewModel _previousDataContext;
        private ChartView _chartView;

        private FrameLayout ContentFrameLayout => FindViewById<FrameLayout>(Resource.Id.contentFrameLayout);

        private EmbeddedChartTopButtonsView EmbeddedChartTopButtonsView =>
            FindViewById<EmbeddedChartTopButtonsView>(Resource.Id.embeddedChartTopButtonsView);

        public SymbolInfoChartCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.symbol_info_chart_card_view;
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => false;

        protected override void OnBeforeInflate()
        {
            // Hooked before inflation so that data-context changes are not missed; chart creation
            // itself waits until IsLayoutInflated is true.
            BindingContext.DataContextChanged += OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, EventArgs e)
        {
            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();
            // Stored last, because ResubscribeToDataContextIfPossible needs the old value to
            // unsubscribe from.
            _previousDataContext = DataContext;
        }

        private void ResubscribeToDataContextIfPossible()
        {
            UnsubscribeFromPreviousDataContextIfPossible();
            SubscribeToDataContextIfPossible();
        }

        private void SubscribeToDataContextIfPossible()
        {
            if (DataContext != null)
            {
                DataContext.ChartViewModelCreated += RecreateChartViewIfNeeded;
            }
        }

        private void RecreateChartViewIfNeeded()
        {
            // && binds tighter than ||. The method returns when there is no chart view model, when
            // the layout is not inflated yet, or when the existing chart already shows this exact
            // view model, which avoids needless rebuilds.
            if (DataContext?.ChartViewModel == null || IsLayoutInflated == false || _chartView != null &&
                _chartView.DataContext == DataContext.ChartViewModel)
            {
                return;
            }

            if (_chartView != null)
            {
                // The old chart is removed before its replacement is added, so the frame never
                // holds two charts.
                ContentFrameLayout?.RemoveView(_chartView);
            }

            _chartView = new ChartView(Context)
            {
                DataContext = DataContext?.ChartViewModel
            };

            // Index 0 puts the chart beneath any other children of the content frame.
            ContentFrameLayout?.AddView(_chartView, 0);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            // The subscription was removed on detach, so reattaching hooks the current context
            // again. It also builds a chart if one could not be made before inflation.
            ResubscribeToDataContextIfPossible();
            RecreateChartViewIfNeeded();
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            UnsubscribeFromPreviousDataContextIfPossible();
            base.OnLayoutDetachedFromWindow();
        }

        private void UnsubscribeFromPreviousDataContextIfPossible()
        {
            if (_previousDataContext != null)
            {
                _previousDataContext.ChartViewModelCreated -= RecreateChartViewIfNeeded;
            }
        }

        protected override void CreateBindings(
            MvxFluentBindingDescriptionSet<SymbolInfoChartCardView,
                ISymbolOverviewChartCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The top buttons view receives the card's view model itself as its
            // IEmbeddedChartViewModel data context.
            bindingSet.BindDataContext<SymbolInfoChartCardView, ISymbolOverviewChartCardViewModel,
                    ISymbolOverviewChartCardViewModel, IEmbeddedChartViewModel>(EmbeddedChartTopButtonsView, vm => vm);
            bindingSet.BindDoubleClick(this, vm => vm.ShowFullScreenChartCommand);
        }
    }
}
