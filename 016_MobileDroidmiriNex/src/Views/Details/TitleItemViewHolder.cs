/*
 * Binds a title row of the details list, writing the item's Title into the top-left TextView of
 * the view_holder_history_title layout.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.Details;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class TitleItemViewHolder : BaseRecyclerViewHolder<ITitleItemViewModel>
    {
        #region Constructors

        public TitleItemViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion

        #region Overrides

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITitleItemViewModel>, ITitleItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Only one view is bound. The title layout reuses the id that the text rows use for
            // their header, so that id must stay in the title layout.
            bindingSet.BindText(view.FindViewById<TextView>(Resource.Id.viewSimpleTextInfoTopLeftTextView), vm => vm.Title);
        }

        #endregion
    }
}
