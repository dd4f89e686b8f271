/*
 * Groups the visuals of an open position's entry on a chart into one frame: a dot-dash price line,
 * an entry point marker and the details label. Each child is a view fed one-way from an
 * IPositionEntryPriceViewModel. AddSubviews creates the children, and CreateBindings then binds
 * price, trade side, panel context and the detail texts to them. The composite reports the details
 * label's Bounds as its own and forwards the label's BoundsChanged event while attached to a
 * window.
 */
using Android.Graphics;
using Android.Util;
using Common.Domain;
using Common.ViewModels.ValueSources;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Chart.Trades.Drawing;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Geometry;
using Mobile.ViewModels.MvcAbstractions;
using MvvmCross.Binding.BindingContext;
using System;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Positions.EntryPrice
{
    public class PositionEntryPriceView : BindableFrameLayout<PositionEntryPriceView, IPositionEntryPriceViewModel>, IViewWithBounds
    {
        public PositionEntryPriceView(Android.Content.Context context)
            : base(context)
        {
        }

        public PositionEntryPriceView(Android.Content.Context context, IAttributeSet attributeSet)
            : base(context, attributeSet)
        {
        }
        
        /// <summary>
        /// Falls back to Bounds.Empty when the details view was never created, for example when
        /// AddSubviews returned early.
        /// </summary>
        public Bounds Bounds => PositionDetailsView?.Bounds ?? Bounds.Empty;

        public event Action BoundsChanged;

        private PositionDetailsView PositionDetailsView { get; set; }

        private EntryPointView EntryPointView { get; set; }
        
        private PriceLineView LineView { get; set; }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<PositionEntryPriceView, IPositionEntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The details view gets its texts, side and selection from PositionDetails, plus the
            // shared Price and PanelContext; it needs both of those to compute its vertical
            // position.
            bindingSet
                .BindOneWay(PositionDetailsView, (v, value) => v.IsSelected = value, vm => vm.PositionDetails.IsSelected)
                .BindOneWay(PositionDetailsView, (v, value) => v.Size = value, vm => vm.PositionDetails.FormattedSizeViewModel.Value)
                .BindOneWay(PositionDetailsView, (v, value) => v.TradeSide = value, vm => vm.PositionDetails.TradeSide)
                .BindOneWay(PositionDetailsView, (v, value) => v.Pips = value, vm => vm.PositionDetails.PipsWithTitle)
                .BindOneWay(PositionDetailsView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWayNullifyOnDispose(PositionDetailsView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(PositionDetailsView, (v, value) => v.Profit = value, vm => vm.PositionDetails.ProfitFormattedWithPrefixViewModel.Value);

            bindingSet
                .BindOneWay(EntryPointView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWay(EntryPointView, (v, value) => v.TimeInUtc = value, vm => vm.TimeInUtc)
                .BindOneWayNullifyOnDispose(EntryPointView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(EntryPointView, (v, value) => v.TradeSide = value, vm => vm.TradeSide);

            bindingSet
                .BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWay(LineView, (v, value) => v.Color = value.ToColor(), vm => vm.TradeSide)
                .BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);
        }

        protected override void AddSubviews()
        {
            // Without a context no children are created and the child properties stay null, which
            // Bounds and the attach and detach handlers check for.
            if (Context == null)
            {
                return;
            }
            
            PositionDetailsView = new PositionDetailsView(Context, null);
            EntryPointView = new EntryPointView(Context, null);

            LineView = new PriceLineView(Context, null);
            // The line starts transparent; its real colour arrives later through the Color
            // binding.
            LineView.LineParameters = 
                LineParameters.CreateDotDash(Android.Graphics.Color.Transparent, DefaultLineWidthProvider.GetDefaultLineWidthInPixels());
            // The start margin falls back to 0 when Resources is null.
            LineView.SetStartMargin(Resources?.GetDimension(Resource.Dimension.position_entry_price_line_start_margin) ?? 0);
            
            // Add order sets the stacking: the line is drawn first and the details label last, on
            // top of the other two.
            AddView(LineView);
            AddView(EntryPointView);
            AddView(PositionDetailsView);
        }
        
        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            if (PositionDetailsView != null)
            {
                // Subscribing on attach and unsubscribing on detach keeps a single handler across
                // repeated attach and detach cycles.
                PositionDetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
            }
        }

        private void OnDetailsViewBoundsChanged()
        {
            BoundsChanged.Raise();
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            if (PositionDetailsView != null)
            {
                // Unsubscribes before the base detach logic runs, the reverse of the attach order.
                PositionDetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
            }
            
            base.OnLayoutDetachedFromWindow();
        }
    }
}
