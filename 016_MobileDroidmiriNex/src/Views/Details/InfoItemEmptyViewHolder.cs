/*
 * Row holder for EmptyRowInfoItemViewModel items in the details list. InfoItemTemplateSelector
 * builds it with the view_holder_history_details_empty layout. It adds no bindings beyond those of
 * BaseRecyclerViewHolder, so the row shows only what that layout draws.
 */
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Common.Domain.Account;
using Mobile.ViewModels.Details;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using PaintFlags = Android.Graphics.PaintFlags;

namespace Mobile.Droid.miriNex.Views.Details
{
    public class InfoItemEmptyViewHolder : BaseRecyclerViewHolder<IInfoItemViewModel>
    {
        #region Constructors

        public InfoItemEmptyViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        #endregion
    }
}
