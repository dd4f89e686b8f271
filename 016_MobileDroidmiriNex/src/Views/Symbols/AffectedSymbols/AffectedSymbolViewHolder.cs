/*
 * A list item view holder for an affected symbol. It shows the symbol's name and description, and
 * runs ShowSymbolOverviewCommand when the whole row is tapped.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Symbols.AffectedSymbols
{
    public class AffectedSymbolViewHolder : BaseRecyclerViewHolder<AffectedSymbolItemViewModel>
    {
        public AffectedSymbolViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView NameTextView => FindViewById<TextView>(Resource.Id.name_textView);

        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.description_textView);

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<AffectedSymbolItemViewModel>, AffectedSymbolItemViewModel> bindingSet)
        {
            // Unlike the profile view holders, the base bindings are added first, before this
            // holder's own.
            base.CreateBindings(view, bindingSet);

            bindingSet.BindText(NameTextView, vm => vm.Name)
                .BindText(DescriptionTextView, vm => vm.Description)
                .BindClick(ItemView, vm => vm.ShowSymbolOverviewCommand);
        }
    }
}
