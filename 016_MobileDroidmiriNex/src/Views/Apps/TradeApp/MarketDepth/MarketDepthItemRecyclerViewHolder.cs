using System;
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.MarketDepth
{
    /// <summary>
    /// One order-book level. Bid and ask volume bars are sized in pixels as a fraction of their
    /// wrapper widths. The widths are cached because they are unknown until layout has run.
    /// </summary>
    public class MarketDepthItemRecyclerViewHolder : BaseRecyclerViewHolder<IMarketDepthItemViewModel>
    {
        /// <summary>
        /// These stay 0 until the first non-zero measured width has been seen. While they are 0,
        /// the bars are left untouched.
        /// </summary>
        private int _overallBidPercentageLineWrapperWidth;
        private int _overallAskPercentageLineWrapperWidth;
        private decimal _askLinePercentage;
        private decimal _bidLinePercentage;

        public MarketDepthItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        /// <summary>
        /// Set through binding from the ask ratio. The bar is resized immediately, or skipped if
        /// the wrapper width is not known yet.
        /// </summary>
        public decimal AskLinePercentage
        {
            get { return _askLinePercentage; }
            set
            {
                _askLinePercentage = value;

                RefreshAskPercentageLineWidth();
            }
        }

        public decimal BidLinePercentage
        {
            get { return _bidLinePercentage; }
            set
            {
                _bidLinePercentage = value;

                RefreshBidPercentageLineWidth();
            }
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMarketDepthItemViewModel>, IMarketDepthItemViewModel> bindingSet)
        {
            bindingSet.BindText(BidVolume, vm => vm.BidViewModel.Volume)
                .BindText(AskVolume, vm => vm.AskViewModel.Volume)
                .BindText(BidPrice, vm => vm.BidViewModel.Price, MarketDepthQuoteToFormattedStringConverter.Instance)
                .BindText(AskPrice, vm => vm.AskViewModel.Price, MarketDepthQuoteToFormattedStringConverter.Instance)
                .BindProperty(this, v => v.BidLinePercentage, vm => vm.BidViewModel.RatioBetweenVolumeAndMaxVolume)
                .BindProperty(this, v => v.AskLinePercentage, vm => vm.AskViewModel.RatioBetweenVolumeAndMaxVolume);
        }

        /// <summary>
        /// A recycled holder gets a new data context without any layout pass, so both bars are
        /// redrawn from the cached widths.
        /// </summary>
        private void OnDataContextChanged(object sender, EventArgs e)
        {
            RefreshAskPercentageLineWidth();
            RefreshBidPercentageLineWidth();
        }

        /// <summary>
        /// Method is called when the main layout of holder is resized
        /// </summary>
        private void RefreshIndicatorWrapperWidthCachedValue(object sender, View.LayoutChangeEventArgs e)
        {
            // Bid and ask wrappers may differ in width, so each one is measured and cached
            // separately.
            CacheAndRefreshBidPercentageLineWrapperWidth();
            CacheAndRefreshAskPercentageLineWrapperWidth();
        }

        private void CacheAndRefreshBidPercentageLineWrapperWidth()
        {
            // Getting the current width from the underlying widget is the only way to know it, because
            // MvvmCross doesn't invoke LayoutChange event if width haven't been changed
            var currentOverallPercentageLineWrapperWidth = BidIndicatorWrapper.Width;

            if (currentOverallPercentageLineWrapperWidth == 0)
            {
                // If width isn't set yet we shouldn't execute any further
                // code since it can cause collection items to flicker
                return;
            }

            if (currentOverallPercentageLineWrapperWidth != _overallBidPercentageLineWrapperWidth)
            {
                // Caching the width, because we then can use it on MvvmCross DataContextChanged event
                _overallBidPercentageLineWrapperWidth = currentOverallPercentageLineWrapperWidth;

                RefreshBidPercentageLineWidth();
            }
        }

        private void CacheAndRefreshAskPercentageLineWrapperWidth()
        {
            // Getting the current width from the underlying widget is the only way to know it, because
            // MvvmCross doesn't invoke LayoutChange event if width haven't been changed
            var currentOverallPercentageLineWrapperWidth = AskIndicatorWrapper.Width;

            if (currentOverallPercentageLineWrapperWidth == 0)
            {
                // If width isn't set yet we shouldn't execute any further
                // code since it can cause collection items to flicker
                return;
            }

            if (currentOverallPercentageLineWrapperWidth != _overallAskPercentageLineWrapperWidth)
            {
                // Caching the width, because we then can use it on MvvmCross DataContextChanged event
                _overallAskPercentageLineWrapperWidth = currentOverallPercentageLineWrapperWidth;

                RefreshAskPercentageLineWidth();
            }
        }

        #region RecyclerView callbacks

        /// <summary>
        /// Handlers are attached here and removed in OnDetachedFromWindow. This keeps exactly one
        /// subscription per attachment, so a re-attached holder never receives duplicate events.
        /// </summary>
        public override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // Attaching to the main layout so we can handle layout changes manually
            // and because MvvmCross does that poorly:
            // https://github.com/MvvmCross/MvvmCross/issues/1834
            // https://github.com/MvvmCross/MvvmCross/issues/1838
            ItemView.LayoutChange += RefreshIndicatorWrapperWidthCachedValue;
            BindingContext.DataContextChanged += OnDataContextChanged;

            // Covers a holder that is already laid out when attached, because LayoutChange does
            // not fire again if the width is unchanged.
            CacheAndRefreshBidPercentageLineWrapperWidth();
            CacheAndRefreshAskPercentageLineWrapperWidth();
        }

        public override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            // Must mirror the subscriptions made on attach. Otherwise detached holders would keep
            // reacting to events.
            ItemView.LayoutChange -= RefreshIndicatorWrapperWidthCachedValue;
            BindingContext.DataContextChanged -= OnDataContextChanged;
        }

        public override void OnViewRecycled()
        {
            base.OnViewRecycled();

            // Its is needed because Android re-uses views and we have no way to tell whether position was changed
            // because Card Views changes without re-layouting, but just by refreshing contents of holder
            CacheAndRefreshBidPercentageLineWrapperWidth();
        }

        #endregion

        #region Helper methods

        private void RefreshAskPercentageLineWidth()
        {
            // Ask bars grow from the start edge and bid bars from the end, so both bars extend
            // outward from the central price columns.
            RefreshPercentageLineWidth(AskPercentageLine,
                GravityFlags.Start,
                AskLinePercentage,
                _overallAskPercentageLineWrapperWidth);
        }

        private void RefreshBidPercentageLineWidth()
        {
            RefreshPercentageLineWidth(BidPercentageLine,
                GravityFlags.End,
                BidLinePercentage,
                _overallBidPercentageLineWrapperWidth);
        }

        /// <summary>
        /// Method sets width of percentage providing line based on provided <paramref name="percentageValue"/>
        /// </summary>
        /// <param name="percentageLine">Line changing width</param>
        /// <param name="lineGravity">Line gravity</param>
        /// <param name="percentageValue">Percentage in decimal format. E.g. 30% === 0.3M</param>
        /// <param name="wrapperWidth">Overall width of line area wrapper</param>
        private void RefreshPercentageLineWidth(View percentageLine,
            GravityFlags lineGravity,
            decimal percentageValue,
            int wrapperWidth)
        {
            // With no data context, the ratios are stale values from a previous item, so the bar
            // keeps its current size.
            if (DataContext == null)
            {
                // If there is no data to be displayed
                // no width modification should go any further
                return;
            }

            // A zero width would collapse the bar to 0 px before layout and then snap back, which
            // shows up as flicker.
            if (wrapperWidth == 0)
            {
                // If width isn't set yet we shouldn't execute any further
                // code since it can cause collection items to flicker
                return;
            }

            var currentLayoutParams = percentageLine.LayoutParameters;
            // The decimal product is truncated by the int cast. For example, 0.337 × 400 = 134.8
            // gives 134 px.
            var currentLineWidth = wrapperWidth * percentageValue;

            // A new LayoutParams object is assigned so the view requests a relayout. Height is
            // kept from the current parameters, and gravity pins the bar to one side of its
            // FrameLayout wrapper.
            percentageLine.LayoutParameters = new FrameLayout.LayoutParams((int)currentLineWidth,
                currentLayoutParams.Height,
                lineGravity);
        }

        #endregion

        #region Holder members

        private TextView BidVolume => FindViewById<TextView>(Resource.Id.BidVolume);
        private TextView BidPrice => FindViewById<TextView>(Resource.Id.BidPrice);

        private TextView AskVolume => FindViewById<TextView>(Resource.Id.AskVolume);
        private TextView AskPrice => FindViewById<TextView>(Resource.Id.AskPrice);

        private View BidPercentageLine => FindViewById<View>(Resource.Id.BidPercentageLine);
        private View AskPercentageLine => FindViewById<View>(Resource.Id.AskPercentageLine);

        private FrameLayout AskIndicatorWrapper => FindViewById<FrameLayout>(Resource.Id.AskIndicatorWrapper);
        private FrameLayout BidIndicatorWrapper => FindViewById<FrameLayout>(Resource.Id.BidIndicatorWrapper);
        #endregion
    }
}
