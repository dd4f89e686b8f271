/*
 * Hosts a child layout whose resource id comes from a styleable attribute and caps its height at
 * the container's collapsed height, adding a shading overlay and an expand button when the content
 * is taller than that. The fixed chrome layout is inflated first, then the child layout is
 * inflated into the wrapper frame found in that chrome. On attach, the collapsed height is read
 * once from the container's ConstraintLayout height and the click handler is hooked. The child's
 * natural height is then compared with the room left after the button and margins. Callers invoke
 * OnInnerViewHeightChanged whenever the child's content changes so that this check runs again.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services;
using Application = Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("ctrader.ExpandableContainer")]
    public sealed class ExpandableContainer : FrameLayout
    {
        public ExpandableContainer(Context context, IAttributeSet attributeSet) :
            base(context, attributeSet)
        {
            // attachToRoot is true, so the chrome's views become children of this FrameLayout;
            // this must come before any id lookup such as InnerViewWrapper.
            LayoutInflater.From(Context).Inflate(Resource.Layout.expand_container_layout, this, true);
            var innerViewStubId = InitInnerViewStub(context, attributeSet);
            LayoutInflater.From(Context).Inflate(innerViewStubId, InnerViewWrapper, true);
            // The root of the inflated child layout is added to the wrapper, which the chrome
            // leaves empty, so it sits at index 0.
            InnerView = InnerViewWrapper.GetChildAt(0);
        }

        /// <summary>
        /// Serves as the size of an Unspecified height spec, where the size is ignored. It is also
        /// the wrapper's MatchConstraintMaxHeight while expanded.
        /// </summary>
        private const int HeightToAllowConstrainedHeightWork = 0;

        private View InnerViewOverlay => FindViewById<View>(Resource.Id.innerViewOverlay);
        private ImageButton ExpandButton => FindViewById<ImageButton>(Resource.Id.expandButton);
        private FrameLayout InnerViewWrapper => FindViewById<FrameLayout>(Resource.Id.innerViewWrapper);
        private View InnerView { get; }

        private int _collapsedHeight;
        private bool _defaultHeightInited;
        private bool _expanded;
        private bool _expandingControlsAreVisible;

        private readonly Lazy<IDeviceMetricsProvider> _deviceMetricsLazy =
            new Lazy<IDeviceMetricsProvider>(Application.Resolver.Instance.Resolve<IDeviceMetricsProvider>());

        public void OnInnerViewHeightChanged()
        {
            // Controls show only when the content is taller than the room it gets when collapsed;
            // for example, 260 px of content against 244 px of room turns them on.
            _expandingControlsAreVisible = GetInnerViewMeasuredHeight() > GetMaximumContentHeight();
            RefreshExpandingControlsVisibility();
        }

        private int GetInnerViewMeasuredHeight()
        {
            // Width may reach the full screen width while height is Unspecified, so MeasuredHeight
            // is the child's natural, unclipped height.
            var widthMeasureSpec = MeasureSpec.MakeMeasureSpec(_deviceMetricsLazy.Value.WidthPixels, MeasureSpecMode.AtMost);
            var heightMeasureSpec = MeasureSpec.MakeMeasureSpec(HeightToAllowConstrainedHeightWork, MeasureSpecMode.Unspecified);
            InnerView.Measure(widthMeasureSpec, heightMeasureSpec);
            return InnerView.MeasuredHeight;
        }

        private int GetMaximumContentHeight()
        {
            // Measure(0, 0) is an Unspecified spec in both dimensions, so the button reports its
            // own wanted size even before any layout pass.
            ExpandButton.Measure(0, 0);

            // Example: a collapsed height of 300, a wrapper bottom margin of 8, a 40 px button and
            // button margins of 4 and 4 leave 300-8-40-4-4 = 244 px of content room.
            return _collapsedHeight
                   - InnerViewWrapper.LayoutParameters!.CastTo<MarginLayoutParams>().BottomMargin
                   - ExpandButton.MeasuredHeight
                   - ExpandButton.LayoutParameters!.CastTo<MarginLayoutParams>().TopMargin
                   - ExpandButton.LayoutParameters!.CastTo<MarginLayoutParams>().BottomMargin;
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            // This must run before OnInnerViewHeightChanged, because that check reads
            // _collapsedHeight.
            InitCollapsedHeight();

            // Paired with the removal on detach, so repeated attach and detach cycles never stack
            // handlers.
            ExpandButton.Click += ToggleExpandedState;

            OnInnerViewHeightChanged();
        }

        private void InitCollapsedHeight()
        {
            // Expanding sets this view's height to WrapContent, so reading it again on a later
            // attach would capture WrapContent instead of the real collapsed height.
            if (_defaultHeightInited)
            {
                return;
            }

            _defaultHeightInited = true;
            _collapsedHeight = LayoutParameters!.CastTo<ConstraintLayout.LayoutParams>().Height;
            InnerViewWrapper.LayoutParameters!.CastTo<ConstraintLayout.LayoutParams>()
                .MatchConstraintMaxHeight = GetMaximumContentHeight();
        }

        protected override void OnDetachedFromWindow()
        {
            ExpandButton.Click -= ToggleExpandedState;

            base.OnDetachedFromWindow();
        }

        private void ToggleExpandedState(object sender, EventArgs e)
        {
            // Only the button flips the state; RefreshExpandedState applies height, overlay and
            // icon together.
            _expanded = !_expanded;
            RefreshExpandedState();
        }

        private void RefreshExpandedState()
        {
            if (_expanded)
            {
                SetHeightToWrapContent();
                // Expanded shows everything with no overlay and an up icon. Collapsed puts back
                // the overlay, the down icon and the height cap.
                InnerViewOverlay.Visibility = false.ToViewState();
                ExpandButton.SetImageResource(Resource.Drawable.ic_collapse_up);
            }
            else
            {
                ExpandButton.SetImageResource(Resource.Drawable.ic_collapse_down);
                InnerViewOverlay.Visibility = true.ToViewState();
                SetHeightToCollapsedHeight();
            }
        }

        private void InitExpandingControls()
        {
            // Every re-check that finds overflowing content resets the container to collapsed,
            // even if the user had expanded it.
            _expanded = false;
            InnerViewOverlay.Visibility = (!_expanded).ToViewState();
            ExpandButton.Visibility = (!_expanded).ToViewState();
        }

        private void HideExpandingControls()
        {
            // Content that fits needs no cap, so the container wraps it and both controls are
            // hidden.
            SetHeightToWrapContent();
            InnerViewOverlay.Visibility = false.ToViewState();
            ExpandButton.Visibility = false.ToViewState();
        }

        private void SetHeightToWrapContent()
        {
            LayoutParameters!.CastTo<ConstraintLayout.LayoutParams>()!.Height = ViewGroup.LayoutParams.WrapContent;
            var layoutParameters = InnerViewWrapper.LayoutParameters!.CastTo<ConstraintLayout.LayoutParams>();
            // ConstrainedHeight is turned off and the max is reset so the wrapper can grow to the
            // full content height.
            layoutParameters.ConstrainedHeight = false;
            layoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
            layoutParameters.MatchConstraintMaxHeight = HeightToAllowConstrainedHeightWork;
        }

        private void SetHeightToCollapsedHeight()
        {
            LayoutParameters!.CastTo<ConstraintLayout.LayoutParams>().Height = _collapsedHeight;
            var layoutParameters = InnerViewWrapper.LayoutParameters!.CastTo<ConstraintLayout.LayoutParams>();
            layoutParameters.ConstrainedHeight = true;
            // use it only after setting ConstrainedHeight and MatchConstraintMaxHeight, setting zero height works because it match constraints
            // https://stackoverflow.com/a/39249556
            layoutParameters.Height = 0;
            // Recomputed on every collapse from the current button size and margins, not taken
            // from a stored value.
            layoutParameters.MatchConstraintMaxHeight = GetMaximumContentHeight();
        }

        private void RefreshExpandingControlsVisibility()
        {
            if (_expandingControlsAreVisible)
            {
                InitExpandingControls();
                RefreshExpandedState();
            }
            else
            {
                HideExpandingControls();
            }
        }

        private static int InitInnerViewStub(Context context, IAttributeSet attributeSet)
        {
            // Index 0 is the first attribute of the ExpandableContainer styleable; GetResourceId
            // returns the default 0 when that attribute is not set.
            using var typedArray = context.ObtainUnsortedStyledAttributes(attributeSet,
                Resource.Styleable.ExpandableContainer);
            return typedArray.GetResourceId(0, 0);
        }
    }
}
