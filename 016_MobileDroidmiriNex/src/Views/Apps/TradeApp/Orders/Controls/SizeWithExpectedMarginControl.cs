/*
 * A composite view that nests a SizeControlWithHeader and adds a volume line and an
 * expected-margin line under it. The nested header view gets the SizeViewModelWithDescription
 * sub-view-model as its data context, both in Prebind and through a binding. The two text lines
 * each take their text and their visibility from separate view-model members, so they can be shown
 * or hidden on their own.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    [Register("mobile.droid.ctrader.views.apps.tradeapp.orders.controls.SizeWithExpectedMarginControl")]
    public class SizeWithExpectedMarginControl : BindableView<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel>
    {
        public SizeWithExpectedMarginControl(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.SizeWithExpectedMarginControl;
        public override InflatePriority InflatePriority => InflatePriority.Immediate;

        /// <summary>
        /// The two texts bind to the .Value of wrapper members rather than to the wrappers
        /// themselves. Each text view also has its own visibility flag: IsExpectedMarginVisible for
        /// the margin line and IsVolumeVisible for the volume line.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeWithExpectedMarginControl, ISizeWithExpectedMarginViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindDataContext(SizeControlWithHeader, vm => vm.SizeViewModelWithDescription)
                .BindText(ExpectedMarginTextView, vm => vm.TradeSideAwareExpectedMarginDescription.Value)
                .BindVisibility(ExpectedMarginTextView, vm => vm.IsExpectedMarginVisible)
                .BindText(VolumeTextView, vm => vm.Volume.Value)
                .BindVisibility(VolumeTextView, vm => vm.IsVolumeVisible);
        }

        /// <summary>
        /// Only the nested header view's data context is set up front. The volume and margin texts
        /// are left to the bindings, and true is returned whatever the base returns.
        /// </summary>
        public override bool Prebind(ISizeWithExpectedMarginViewModel viewModel)
        {
            base.Prebind(viewModel);
            
            SizeControlWithHeader.DataContext = viewModel.SizeViewModelWithDescription;
            
            return true;
        }

        /// <summary>
        /// Each of these child lookups runs FindViewById on every access. They depend on the ids
        /// existing in the SizeWithExpectedMarginControl layout.
        /// </summary>
        private TextView VolumeTextView => FindViewById<TextView>(Resource.Id.VolumeTextView);
        
        private TextView ExpectedMarginTextView => FindViewById<TextView>(Resource.Id.ExpectedMarginTextView);
        
        private SizeControlWithHeader SizeControlWithHeader => FindViewById<SizeControlWithHeader>(Resource.Id.SizeControlWithHeader);
    }
}
