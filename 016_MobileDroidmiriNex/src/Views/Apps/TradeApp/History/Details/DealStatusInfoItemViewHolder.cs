/*
 * Text info row for deal details that, on top of the base text bindings, colors the value text by
 * deal status.
 */
using System.Linq.Expressions;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Details;
using Mobile.ViewModels.Details;
using TextView = Android.Widget.TextView;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details
{
    public class DealStatusInfoItemViewHolder : TextInfoItemViewHolder
    {
        public DealStatusInfoItemViewHolder(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ITextInfoItemViewModel>, ITextInfoItemViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The base bindings run first; the text color is then bound to the same Value, which
            // DealStatusToColorConverter turns into a color resource id.
            bindingSet.BindTextColorResourceId(view.FindViewById<TextView>(Resource.Id.ValueTextView), vm => vm.Value, DealStatusToColorConverter.Instance);
        }
    }
}
