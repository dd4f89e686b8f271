/*
 * Binds the details row for items that may carry a guaranteed stop loss. Header and Value fill the
 * left and right text views, as in TextInfoItemViewHolder, and the icon container shows or hides
 * with IsGuaranteedStopLoss. InfoItemTemplateSelector pairs this holder with the protection
 * layout.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.ViewModels.Details;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class TextInfoWithProtectionViewHolder :
        BaseRecyclerViewHolder<ITextInfoItemWithGuaranteedStopLossViewModel>
    {
        #region Constructors

        public TextInfoWithProtectionViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion

        #region Overrides

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITextInfoItemWithGuaranteedStopLossViewModel>,
                ITextInfoItemWithGuaranteedStopLossViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.viewSimpleTextInfoTopLeftTextView),
                vm => vm.Header);
            bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.viewSimpleTextInfoTopRightTextView),
                vm => vm.Value);
            // The icon container is visible only while IsGuaranteedStopLoss is true; the two text
            // bindings are the same whether it shows or not.
            bindingSet.BindVisibility(view.FindViewById<FrameLayout>(Resource.Id.viewSimpleTextInfoIconContainer),
                vm => vm.IsGuaranteedStopLoss);
        }

        #endregion
    }
}
