/*
 * Reusable search panel for picking symbols. It has a search text field, a search and clear icon
 * pair that swaps with the text, and a recycler list. The list shows an all-symbols header above
 * one row per selectable symbol. Every binding targets a single ISymbolSearchViewModel.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions;

/// <summary>
/// The Register attribute gives the class a fixed Java name, which layout files use to inflate it.
/// </summary>
[Register("ctrader.SymbolSearchView")]
public class SymbolSearchView : BindableView<SymbolSearchView, ISymbolSearchViewModel>
{
    public SymbolSearchView(Context context) : base(context)
    {
    }

    public SymbolSearchView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
    {
    }

    private TextView SymbolsTextView => FindViewById<TextView>(Resource.Id.symbolsTitle);

    private DecoratedEditText SymbolSearchTextView => FindViewById<DecoratedEditText>(Resource.Id.symbolSearch);

    private ImageView SearchImage => FindViewById<ImageView>(Resource.Id.search);

    private ImageView CancelSearchImage => FindViewById<ImageView>(Resource.Id.cancelSearch);

    private DecoratedRecyclerView SymbolsListDecoratedRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.symbolsList);

    protected override int LayoutId => Resource.Layout.ViewSymbolSearch;

    protected override void Localize()
    {
        base.Localize();

        SymbolsTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbols;
        SymbolSearchTextView.SetHintTextAppearance(Resource.Style.TextView_Hint);
    }

    protected override void CreateBindings(MvxFluentBindingDescriptionSet<SymbolSearchView, ISymbolSearchViewModel> bindingSet)
    {
        base.CreateBindings(bindingSet);

        // The two icons use opposite converters on the same text. Null or empty text shows the
        // search icon. Any text, for example "EUR", hides it and shows the cancel icon, which
        // clears the text.
        bindingSet.BindVisibility(SearchImage, model => model.SymbolSearchText, converter: NullOrEmptyStringToVisibleOtherwiseGoneConverter.Instance).
                         BindClick(CancelSearchImage, model => model.ClearSymbolSearchTextCommand).
                         BindVisibility(CancelSearchImage, model => model.SymbolSearchText, converter: NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);

        // Two-way text binding writes each edit back to SymbolSearchText, which in turn drives the
        // icon swap; the hint is bound by property name through TextViewHint.
        bindingSet.BindText(SymbolSearchTextView, vm => vm.SymbolSearchText, null, null, MvxBindingMode.TwoWay).
                         BindProperty(SymbolSearchTextView, "TextViewHint", model => model.FindSymbolHint);

        // Per-symbol rows use SymbolRecyclerViewHolder and the header uses
        // AllSymbolsRecyclerViewHolder.
        SymbolsListDecoratedRecyclerView.SetViewHolderCreator((itemView, context) => new SymbolRecyclerViewHolder(itemView, context));
        SymbolsListDecoratedRecyclerView.SetHeaderViewHolderCreator((itemView, context) => new AllSymbolsRecyclerViewHolder(itemView, context));

        // The header gets the whole search view model as its context, while the item rows get
        // entries from SelectableSymbolsList.
        bindingSet.BindHeaderContext(SymbolsListDecoratedRecyclerView, vm => vm).
                         BindItemsSource(SymbolsListDecoratedRecyclerView, vm => vm.SelectableSymbolsList);
    }
}
