/*
 * Holds one recycler row that shows a symbol property as a title and a value, both bound to the
 * row's property view model.
 */
using Android.Views;
using Android.Widget;
using Common.ViewModels.SymbolInfo;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The base holder supplies the binding context and the binding set that this class adds to.
    /// </summary>
    public class SymbolInfoPropertyItemViewHolder : BaseRecyclerViewHolder<ISymbolPropertyViewModel>
    {
        public SymbolInfoPropertyItemViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) { }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolPropertyViewModel>, ISymbolPropertyViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // The paths reach into Header.Value and ValueSource.Value, so the binding follows the
            // Value member of each object.
            bindingSet.BindText(TitleTextView, viewModel => viewModel.Header.Value)
                .BindText(ValueTextView, viewModel => viewModel.ValueSource.Value);
        }

        /// <summary>
        /// Both lookups search the row view on each access.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.titleTextView);
        private TextView ValueTextView => FindViewById<TextView>(Resource.Id.valueTextView);
    }
}
