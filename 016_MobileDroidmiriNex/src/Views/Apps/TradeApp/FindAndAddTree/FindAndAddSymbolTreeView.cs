/*
 * Full-screen fragment for finding symbols and adding them. It shows either an expandable grouped
 * tree or a flat filtered list, switched by one view model flag. The filter field is bound two-way
 * and gets focus with the keyboard once the layout exists. Loading state swaps the Apply button
 * for a progress bar.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Google.Android.Material.FloatingActionButton;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeView : BaseFullScreenFragment<IFindAndAddSymbolTreeViewModel>
    {
        protected override int LayoutId => Resource.Layout.FindAndAddSymbolTreeView;

        /// <summary>
        /// Looked up again from View on every access rather than cached.
        /// </summary>
        private DecoratedEditText FilterTextView => View.FindViewById<DecoratedEditText>(Resource.Id.FindAndAddSearchView_FilterTextView);

        protected override void CreateBindings(View rootView, MvxFluentBindingDescriptionSet<BaseFragment<IFindAndAddSymbolTreeViewModel>, IFindAndAddSymbolTreeViewModel> bindingSet)
        {
            base.CreateBindings(rootView, bindingSet);

            var expandableRecyclerView = rootView.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.SymbolsTreeDecoratedRecyclerView);
            // The tree mixes symbol, category and asset-class rows, so it needs the selector's
            // per-type layouts and holders; the flat list below holds only symbol rows and uses a
            // single holder creator.
            expandableRecyclerView.ItemTemplateSelector = new FindAndAddSymbolTreeItemTemplateSelector();

            bindingSet.BindExpandableItemsSource(expandableRecyclerView, vm => vm.GroupedSymbols);
            // AreGroupedSymbolsVisible is bound here directly and inverted on the flat list below,
            // so exactly one of the two lists is visible at a time.
            bindingSet.BindVisibility(expandableRecyclerView, model => model.AreGroupedSymbolsVisible);

            var recyclerView = rootView.FindViewById<DecoratedRecyclerView>(Resource.Id.SymbolsListDecoratedRecyclerView);

            recyclerView.SetViewHolderCreator((itemView, context) =>
                new LightSymbolViewHolder(itemView, context));

            bindingSet.BindItemsSource(recyclerView, vm => vm.Symbols);
            bindingSet.BindInvertedVisibility(recyclerView, model => model.AreGroupedSymbolsVisible);

            // Two-way mode sends typed text into FilterText and also pushes changes made to
            // FilterText in the view model back into the field; the hint comes from
            // FindSymbolHint.
            bindingSet.BindText(FilterTextView, vm => vm.FilterText, null, null, MvxBindingMode.TwoWay).BindProperty(FilterTextView, v => v.TextViewHint, model => model.FindSymbolHint);

            var clearFilter = rootView.FindViewById<ImageView>(Resource.Id.FindAndAddSearchView_CancelSearchImage);
            bindingSet.BindClick(clearFilter, model => model.ClearFilterCommand);
            // The clear button shares the flat list's inverted flag, so it appears only while the
            // flat list is shown.
            bindingSet.BindInvertedVisibility(clearFilter, model => model.AreGroupedSymbolsVisible);

            var fab = rootView.FindViewById<FloatingActionButton>(Resource.Id.ApplyFloatingButton);
            bindingSet.BindClick(fab, model => model.ApplyCommand);
            // The Apply button and the progress bar are bound to IsLoading in opposite senses, so
            // Apply cannot be tapped while loading is shown.
            bindingSet.BindInvertedVisibility(fab, model => model.IsLoading);

            bindingSet.BindVisibility(rootView.FindViewById(Resource.Id.ProgressBar), vm => vm.IsLoading);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // Runs after the layout is created so the filter field exists before it takes focus
            // and the keyboard opens.
            FilterTextView.SetFocusAndShowKeyboard();
        }
    }
}
