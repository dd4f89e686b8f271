/*
 * A header view that shows a size name and a size-kind description above a nested SizeControl, and
 * hands that control its own sub-view-model. Prebind sets the nested control's data context and
 * the name text directly, and CreateBindings keeps those and the description in sync with later
 * view-model changes.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.SizeControl;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Controls.SizeControl;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls
{
    [Register("ctrader.SizeControlWithHeader")]
    public class SizeControlWithHeader : BindableConstraintView<SizeControlWithHeader, ISizeViewModelWithDescription>
    {
        public SizeControlWithHeader(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.SizeControlWithHeader;

        /// <summary>
        /// The nested SizeControl gets vm.SizeViewModel as its data context, not this whole
        /// view-model, so it binds against that inner object.
        /// </summary>
        protected override void CreateBindings(MvxFluentBindingDescriptionSet<SizeControlWithHeader, ISizeViewModelWithDescription> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet
                .BindDataContext(SizeControl, vm => vm.SizeViewModel)
                .BindText(SizeNameTextView, vm => vm.SizeName)
                .BindText(SizeKindDescriptionTextView, viewModel => viewModel.SizeKindDescription);
        }

        /// <summary>
        /// Only the data context and the name are set here; the description text is filled in by
        /// the bindings. The base result is discarded and true is always returned.
        /// </summary>
        public override bool Prebind(ISizeViewModelWithDescription viewModel)
        {
            base.Prebind(viewModel);

            SizeControl.DataContext = viewModel.SizeViewModel;
            SizeNameTextView.Text = viewModel.SizeName;

            return true;
        }

        /// <summary>
        /// Each property looks the child up by id on every access, with no caching, so the ids must
        /// exist in the SizeControlWithHeader layout.
        /// </summary>
        private SizeControl SizeControl => FindViewById<SizeControl>(Resource.Id.SizeControl);
        private TextView SizeNameTextView => FindViewById<TextView>(Resource.Id.SizeNameTextView);
        private TextView SizeKindDescriptionTextView => FindViewById<TextView>(Resource.Id.SizeKindDescriptionTextView);
    }
}
