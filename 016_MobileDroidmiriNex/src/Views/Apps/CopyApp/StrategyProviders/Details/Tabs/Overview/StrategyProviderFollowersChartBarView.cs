/*
 * Draws one bar of the followers chart: a child body view whose height is set to the given
 * percentage of this view's own height. A percentage that arrives before layout is stored and
 * applied once a layout change reports a non-zero height, and later height changes apply it again.
 * The layout-change handler is attached only while the view is in a window.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Register("mirinex.StrategyProviderFollowersChartBarView")]
    public class StrategyProviderFollowersChartBarView : ConstraintLayout
    {
        public StrategyProviderFollowersChartBarView(Context context)
            : base(context)
        {
        }

        public StrategyProviderFollowersChartBarView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            // Only this constructor inflates the bar layout, so BarBody exists only when the view
            // is built with attributes, as it is when inflated from layout XML.
            LayoutInflater
                .From(context)
                .Inflate(LayoutId, this, true);
        }

        public StrategyProviderFollowersChartBarView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }


        protected StrategyProviderFollowersChartBarView(System.IntPtr javaReference,
            JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }


        private View BarBody => FindViewById<View>(Resource.Id.body);
        public static int LayoutId => Resource.Layout.strategy_provider_followers_card_chart_bar_view;

        private int _cachedHeight;
        private int _percent;

        public int Percent
        {
            get => _percent;
            // The attribute tells JetBrains code analysis that this setter is used without a
            // visible caller.
            [UsedImplicitly]
            set
            {
                _percent = value;
                RefreshBarBodyHeight();
            }
        }

        /// <summary>
        /// Treats zero as one percent so an empty value still draws a thin bar; for example, height
        /// 200 gives 200 * 1 / 100 = 2 pixels.
        /// </summary>
        private static int UseDefaultIfZero(int value)
        {
            return value == 0 ? 1 : value;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            LayoutChange += CacheAndRefreshBarBodyHeight;
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            LayoutChange -= CacheAndRefreshBarBodyHeight;
        }

        private void CacheAndRefreshBarBodyHeight(object sender, LayoutChangeEventArgs e)
        {
            if (Height == 0)
            {
                return;
            }

            // Skips layout passes that leave the height unchanged, so the bar's parameters are not
            // reset on every layout.
            if (Height == _cachedHeight)
            {
                return;
            }

            _cachedHeight = Height;
            RefreshBarBodyHeight();
        }

        private void RefreshBarBodyHeight()
        {
            if (Height == 0)
            {
                return;
            }

            if (BarBody == null)
            {
                return;
            }

            var percent = UseDefaultIfZero(Percent);
            // The code multiplies before it divides, using integers. Height 200 at 45 percent
            // gives 90, while height 50 at 1 percent truncates to 0.
            var height = Height * percent / 100;

            var layoutParams =
                BarBody.LayoutParameters ??
                new LayoutParams(BarBody.LayoutParameters);

            layoutParams.Height = height;
            BarBody.LayoutParameters = layoutParams;
        }
    }
}
