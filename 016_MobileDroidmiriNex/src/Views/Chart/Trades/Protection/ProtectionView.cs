/*
 * Draws a trade protection level on a chart panel as a horizontal price line, a vertical connector
 * line and a details box, all driven by one protection view model. The view holds the panel
 * context and the protection price, turns the price into a pixel Y through the panel's Y
 * transformation, and moves the details box and price line whenever the price, the context or the
 * transformation changes. Subviews are created in AddSubviews and then wired in CreateBindings,
 * which passes them prices, colors, texts and the remove command.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Core.Framework.Extension.System;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades;
using MvvmCross.Binding;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.Protection
{
    public class ProtectionView : BindableFrameLayout<ProtectionView, IChartProtectionViewModel>, IPriceTransformationChangedListener
    {
        private IPanelContext _panelContext;
        /// <summary>
        /// Null means no price is known yet, in which case GetPriceInPixel yields -1.
        /// </summary>
        private double? _price;

        public ProtectionView(Context context) : base(context)
        {
        }

        public ProtectionView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }
        
        private ProtectionDetailsView ProtectionDetailsView { get; set; }
        private PixelPriceLineView PixelPriceLineView { get; set; }
        private ProtectionVerticalLineView VerticalLineView { get; set; }

        protected override InflatePriority InflatePriority => InflatePriority.Normal;

        public double? Price
        {
            set
            {
                // Skips the pixel recalculation when the price is unchanged; two nulls compare
                // equal here.
                if (_price != value)
                {
                    _price = value;
                    UpdatePriceInPixel();
                }
            }
        }

        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            set
            {
                // Stops listening to the previous context before swapping it, so only the current
                // panel's transformation changes reach OnYTransformationChanged.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);

                // Recomputed at once because the new context may map prices to pixels differently,
                // or be null.
                UpdatePriceInPixel();
            }
        }

        /// <summary>
        /// Called through the listener registered in PanelContext; the pixel position depends on
        /// the Y transformation, so it must be refreshed.
        /// </summary>
        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        protected override void AddSubviews()
        {
            // Without a Context the subviews stay null, and UpdatePriceInPixel's null-conditional
            // calls then do nothing.
            if (Context == null)
            {
                return;
            }
            
            ProtectionDetailsView = new ProtectionDetailsView(Context);
            PixelPriceLineView = new PixelPriceLineView(Context);
            VerticalLineView = new ProtectionVerticalLineView(Context);

            var lineWidth = DefaultLineWidthProvider.GetDefaultLineWidthInPixels();
            // Starts transparent; the visible color arrives later through the Color binding.
            PixelPriceLineView.LineParameters = new LineParameters(
                Android.Graphics.Color.Transparent, lineWidth, 3);
            // Indents the line start by the price panel width, or by 0 when Resources is null.
            PixelPriceLineView.SetStartMargin(Resources?.GetDimension(Resource.Dimension.chart_protection_price_panel_width) ?? 0);

            // In a FrameLayout later children draw on top, so the details box sits above both
            // lines.
            AddView(PixelPriceLineView);
            AddView(VerticalLineView);
            AddView(ProtectionDetailsView);
        }

        private void UpdatePriceInPixel()
        {
            var priceInPixel = GetPriceInPixel();
            ProtectionDetailsView?.SetPositionY(priceInPixel);
            PixelPriceLineView?.SetPositionY(priceInPixel);
        }

        private float GetPriceInPixel()
        {
            // -1 is returned when the transformation or the price is missing, and the subviews
            // receive it as their Y.
            var result = -1f;
            var yTransformation = _panelContext?.YTransformation;
            if (yTransformation == null || _price == null)
            {
                return result;
            }

            result = (float)yTransformation.GetPixelByPrice(_price.Value);
            return result;
        }

        /// <summary>
        /// The subviews must already exist, since they are the binding targets below.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ProtectionView, IChartProtectionViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // A null ProtectionPrice is bound as 0, so this view and its subviews place it at
            // price 0 rather than at -1; the same price is also bound separately to the details
            // box, the price line and the vertical line.
            bindingSet
                .BindOneWayNullifyOnDispose(this, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(this, (v, value) => v.Price = value ?? 0, vm => vm.ProtectionPrice)
                .BindBounds(ProtectionDetailsView, vm => vm)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.CloseCommand = value, vm => vm.ProtectionDetails.RemoveProtectionCommand)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Price = value ?? 0, vm => vm.ProtectionPrice)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Pips = value, vm => vm.ProtectionDetails.PipsWithTitle)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Profit = value, vm => vm.ProtectionDetails.FormattedProfitViewModel.Value)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.Title = value, vm => vm.ProtectionDetails.Title)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.ProtectionColor = value.ToColor(), vm => vm.ProtectionColor)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
                .BindOneWay(ProtectionDetailsView, (v, value) => v.State = value, vm => vm.State);
                
            // The price line gets its own panel context and price, apart from the Y position this
            // view sets on it.
            bindingSet
                .BindOneWay(PixelPriceLineView, (v, value) => v.Price = value ?? 0, vm => vm.ProtectionPrice)
                .BindOneWay(PixelPriceLineView, (v, value) => v.Color = value.ToColor(), vm => vm.ProtectionColor)
                .BindOneWay(PixelPriceLineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background)
                .BindOneWayNullifyOnDispose(PixelPriceLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

            // The vertical line gets both the entry price and the protection price.
            bindingSet
                .BindOneWayNullifyOnDispose(VerticalLineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(VerticalLineView, (v, value) => v.EntryPrice = value, vm => vm.EntryPrice)
                .BindOneWay(VerticalLineView, (v, value) => v.ProtectionPrice = value, vm => vm.ProtectionPrice)
                .BindOneWay(VerticalLineView, (v, value) => v.ProtectionColor = value.ToColor(), vm => vm.ProtectionColor);
        }
    }
}
