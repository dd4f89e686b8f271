/*
 * Shows the symbol alias filter as a full-screen fragment holding one check-box tree group for all
 * symbols, replaced by a progress bar while loading. The fragment is typed on
 * SymbolAliasesViewModelBase, so any subclass of it can back this screen.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls.CheckBoxTree;
using AndroidX.Core.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Blotter.Filter.SymbolAliases;

namespace Mobile.Droid.miriNex.Views.Blotter.Filter.SymbolAliases;

public class SymbolAliasesView : BaseFullScreenFragment<SymbolAliasesViewModelBase>
{
	#region properties

	protected override int LayoutId => Resource.Layout.Symbol_Aliases_View;

	private CheckBoxTreeGroupView? AllSymbolsGroupView => FindViewById<CheckBoxTreeGroupView>(Resource.Id.SymbolAliases_AllSymbolsGroupView);

	private NestedScrollView? ItemsScrollView => FindViewById<NestedScrollView>(Resource.Id.SymbolAliases_ScrollView);

	private SmallProgressBar? ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.SymbolAliases_ProgressBar);

	#endregion

	#region life-cycle

	protected override void CreateBindings(Android.Views.View view, MvxFluentBindingDescriptionSet<BaseFragment<SymbolAliasesViewModelBase>, SymbolAliasesViewModelBase> bindingSet)
	{
		base.CreateBindings(view, bindingSet);

		// The whole tree hangs off AllSymbolsGroupViewModel as the group's DataContext. IsLoading
		// true shows the progress bar and hides the scroll view, and false does the reverse.
		bindingSet.BindDataContext(AllSymbolsGroupView!, vm => vm.AllSymbolsGroupViewModel)
			.BindInvertedVisibility(ItemsScrollView!, vm => vm.IsLoading)
			.BindVisibility(ProgressBar!, vm => vm.IsLoading);
	}

	#endregion
}
