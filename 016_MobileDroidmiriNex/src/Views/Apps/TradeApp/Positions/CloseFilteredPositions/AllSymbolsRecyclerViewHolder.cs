/*
 * Header row of the symbol list: an all-symbols checkbox and label that both toggle selection of
 * every symbol through the search view model.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;

public class AllSymbolsRecyclerViewHolder : BaseRecyclerViewHolder<ISymbolSearchViewModel>
{
    public AllSymbolsRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
    }

    private CheckBox SymbolCheckBox => FindViewById<CheckBox>(Resource.Id.symbolName);

    private TextView SymbolNameWithPositionsCountTextView => FindViewById<TextView>(Resource.Id.symbolNameWithPositionsCount);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<ISymbolSearchViewModel>, ISymbolSearchViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        // Checked is one-way, so the box only mirrors AreAllSymbolsSelected; a tap runs the toggle
        // command instead of writing the property back.
        bindingSet.BindChecked(SymbolCheckBox, model => model.AreAllSymbolsSelected, MvxBindingMode.OneWay).
                         BindClick(SymbolCheckBox, model => model.ToggleAreAllSymbolsSelectedCommand);
        // The label runs the same command, so the whole row acts as one tap target.
        bindingSet.BindClick(SymbolNameWithPositionsCountTextView, model => model.ToggleAreAllSymbolsSelectedCommand);
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        // The label text comes from the string provider when the view is localized; it is not
        // bound.
        SymbolNameWithPositionsCountTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().AllSymbols;
    }
}
