/*
 * Draws a pending order's entry price on a chart panel as a horizontal dot-dash line plus a
 * details label, both placed at the pixel row that the panel's Y transformation gives for the
 * bound price. Price and panel context come from the view model through one-way bindings. Whenever
 * either one changes, or the panel reports that its price transformation changed, the row is
 * recomputed and pushed to both child views. Bounds and their change notifications come from the
 * details view, whose event is hooked on window attach and unhooked on detach.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Util;
using Android.Views;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Axises.Y;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.MvcAbstractions;
using JetBrains.Annotations;
using MvvmCross.Binding.Attributes;
using MvvmCross.Binding.BindingContext;
using Color = Android.Graphics.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders
{
    public class ChartPendingOrderEntryPriceView : BindableFrameLayout<ChartPendingOrderEntryPriceView, IPendingOrderEntryPriceViewModel>, IViewWithBounds, IPriceTransformationChangedListener
    {
        private IPanelContext _panelContext;
        private double _price;

        public ChartPendingOrderEntryPriceView(Context context) : base(context)
        {
        }

        public ChartPendingOrderEntryPriceView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        private PendingOrderDetailsView DetailsView { get; set; }

        private PixelPriceLineView LineView { get; set; }

        [UsedImplicitly]
        public double Price
        {
            get
            {
                return _price;
            }

            set
            {
                // The comparison uses exact double equality; setting the same value again skips
                // the pixel update.
                if (_price != value)
                {
                    _price = value;
                    UpdatePriceInPixel();
                }
            }
        }

        [MvxSetToNullAfterBinding]
        [UsedImplicitly]
        public IPanelContext PanelContext
        {
            get
            {
                return _panelContext;
            }

            set
            {
                // The old context is unsubscribed before it is replaced, so it stops calling
                // OnYTransformationChanged on this view. Assigning the same context again removes
                // and then re-adds the listener.
                _panelContext?.PriceTransformationChangedEvent.RemoveListener(this);
                _panelContext = value;
                _panelContext?.PriceTransformationChangedEvent.AddListener(this, true);
                // This runs even when the value is null. With no context, GetPriceInPixel yields
                // -1, and both children receive that value.
                UpdatePriceInPixel();
            }
        }

        /// <summary>
        /// The panel calls this through the listener registered in the PanelContext setter. The
        /// price is unchanged, but its pixel row moves with the new mapping.
        /// </summary>
        public void OnYTransformationChanged()
        {
            UpdatePriceInPixel();
        }

        public Mobile.ViewModels.Geometry.Bounds Bounds
        {
            get
            {
                // Bounds stay empty until AddSubviews has created the details view.
                return DetailsView?.Bounds ?? Mobile.ViewModels.Geometry.Bounds.Empty;
            }
        }

        public event Action BoundsChanged;

        private void UpdatePriceInPixel()
        {
            // Both children get the same Y so the label stays aligned with the line.
            var priceInPixel = GetPriceInPixel();

            DetailsView?.SetPositionY(priceInPixel);
            LineView?.SetPositionY(priceInPixel);
        }

        private float GetPriceInPixel()
        {
            // -1 is the result whenever no transformation is available, such as before a panel
            // context is bound or after it is set to null.
            var priceInPixel = -1f;

            var transformation = PanelContext?.YTransformation;

            if (transformation == null)
            {
                return priceInPixel;
            }

            // The pixel value from the transformation is narrowed to float for the child views.
            priceInPixel = (float)transformation.GetPixelByPrice(Price);

            return priceInPixel;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<ChartPendingOrderEntryPriceView, IPendingOrderEntryPriceViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The container's own Price and PanelContext drive positioning, while the children
            // below receive the same values for their own display. If the binding sets
            // PanelContext to null, the setter removes this view's listener.
            bindingSet
                .BindOneWay(this, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWayNullifyOnDispose(this, (v, value) => v.PanelContext = value, vm => vm.PanelContext);

            bindingSet
                .BindOneWay(DetailsView, (v, value) => v.Price = value, vm => vm.Price);

            bindingSet
                .BindOneWay(DetailsView, (v, value) => v.TradeSide = value, vm => vm.TradeSide);

            bindingSet
                .BindOneWay(DetailsView, (v, value) => v.PendingOrderTypeWithTradeSide = value, vm => vm.PendingOrderDetails.OrderTypeWithTradeSide);

            bindingSet
                .BindOneWay(DetailsView, (v, value) => v.FormattedSize = value, vm => vm.PendingOrderDetails.FormattedSizeViewModel.Value);

            bindingSet
                .BindOneWay(DetailsView, (v, value) => v.IsSelected = value, vm => vm.PendingOrderDetails.IsSelected);

            bindingSet
                .BindOneWay(DetailsView, (v, value) => v.IsValidOrder = value, vm => vm.IsValidOrder);

            bindingSet
                .BindOneWay(DetailsView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);

            // The line keeps its own PanelContext and Price bindings separately from the
            // container's.
            bindingSet
                .BindOneWay(LineView, (v, value) => v.Price = value, vm => vm.Price)
                .BindOneWay(LineView, (v, value) => v.Color = value.ToColor(), vm => vm.OrderColor)
                .BindOneWayNullifyOnDispose(LineView, (v, value) => v.PanelContext = value, vm => vm.PanelContext)
                .BindOneWay(LineView, (v, value) => v.BackgroundColor = value.ToAndroidColor(), vm => vm.ColorsViewModel.Configuration.Background);
        }

        private void ApplyStyles()
        {
            if (LineView != null)
            {
                // The line starts transparent; its visible color comes from the OrderColor
                // binding.
                LineView.LineParameters = LineParameters.CreateDotDash(Color.Transparent, DefaultLineWidthProvider.GetDefaultLineWidthInPixels());

                if (Resources != null)
                {
                    LineView.SetStartMargin(Resources.GetDimension(Resource.Dimension.small_margin));
                }
            }
        }

        protected override void AddSubviews()
        {
            // Without a Context, no children are created and both stay null. Every later use of
            // DetailsView and LineView checks for null.
            if (Context == null)
            {
                return;
            }

            DetailsView = new PendingOrderDetailsView(Context);
            LineView = new PixelPriceLineView(Context);

            ApplyStyles();

            // FrameLayout draws children in the order they are added, so the details view is drawn
            // over the line.
            AddView(LineView);
            AddView(DetailsView);
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            if (DetailsView != null)
            {
                // Because this handler is added on attach and removed on detach, each attach cycle
                // subscribes exactly once.
                DetailsView.BoundsChanged += OnDetailsViewBoundsChanged;
            }
        }

        private void OnDetailsViewBoundsChanged()
        {
            // Bounds is read from the details view, so its change is forwarded to this view's
            // listeners.
            BoundsChanged.Raise();
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            if (DetailsView != null)
            {
                DetailsView.BoundsChanged -= OnDetailsViewBoundsChanged;
            }

            base.OnLayoutDetachedFromWindow();
        }
    }
}
