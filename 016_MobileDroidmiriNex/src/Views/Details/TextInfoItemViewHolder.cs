/*
 * Binds a two-text row of the details list: the item's Header goes into the top-left TextView and
 * its Value into the top-right one. InfoItemTemplateSelector uses this holder for both plain and
 * position-status rows, each with its own layout.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Common.Domain.Account;
using Mobile.ViewModels.Details;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class TextInfoItemViewHolder : BaseRecyclerViewHolder<ITextInfoItemViewModel>
    {
        #region Constructors

        public TextInfoItemViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion

        #region Overrides

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITextInfoItemViewModel>, ITextInfoItemViewModel> bindingSet)
        {
            // Keeps whatever bindings BaseRecyclerViewHolder adds, then adds the row's own
            // bindings to the same set.
            base.CreateBindings(view, bindingSet);

            // Both ids must exist in every layout this holder is paired with, or FindViewById
            // finds no view to bind.
            bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.viewSimpleTextInfoTopLeftTextView),
                vm => vm.Header);
            bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.viewSimpleTextInfoTopRightTextView),
                vm => vm.Value);
        }

        #endregion
    }
}
