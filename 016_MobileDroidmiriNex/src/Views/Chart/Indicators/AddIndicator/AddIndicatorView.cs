/*
 * Full-screen fragment for picking a chart indicator to add. It shows either an expandable tree of
 * grouped indicators or a flat list of matches for the typed filter. Each list, the progress bar
 * and the clear-search icon get their visibility from view model flags. The search box is two-way
 * bound to FilterText, so typing drives the filtered list, and the box takes focus with the
 * keyboard shown once the layout is created.
 */
#region usings

using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.UI;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.IndicatorList.AddIndicator;
using MvvmCross.Binding.Droid.BindingContext;

#endregion

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.AddIndicator
{
	public class AddIndicatorView : BaseFullScreenFragment<IAddIndicatorViewModel>
	{
		#region Properties

		protected override int LayoutId
		{
			get { return Resource.Layout.view_add_indicator; }
		}

		/// <summary>
		/// Each of these properties finds its view through View on every read, so they return views
		/// only once the fragment's view exists.
		/// </summary>
		private DecoratedRecyclerView FilteredRecyclerView
		{
			get { return View.FindViewById<DecoratedRecyclerView>(Resource.Id.filteredRecyclerView); }
		}

		private DecoratedExpandableRecyclerView TreeRecyclerView
		{
			get { return View.FindViewById<DecoratedExpandableRecyclerView>(Resource.Id.treeRecyclerView); }
		}

		private ImageView CancelSearchImage
		{
			get { return View.FindViewById<ImageView>(Resource.Id.cancel_save_image); }
		}

		private DecoratedEditText SearchTextView
		{
			get { return View.FindViewById<DecoratedEditText>(Resource.Id.search_text_view); }
		}

		private SmallProgressBar ProgressBar
		{
			get { return View.FindViewById<SmallProgressBar>(Resource.Id.progress_bar); }
		}

		#endregion

		#region Methods

		protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IAddIndicatorViewModel>, IAddIndicatorViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindVisibility(TreeRecyclerView, vm => vm.IsGroupedListVisible);

			// Supplies the view types, layouts and holders for the tree's mixed group and
			// indicator entries.
			TreeRecyclerView.ItemTemplateSelector = new AddIndicatorTreeItemTemplateSelector();
			bindingSet.BindExpandableItemsSource(TreeRecyclerView, vm => vm.GroupedIndicators);

			// The view is read once into a local because each property read does a new lookup. The
			// flat list has a single row kind, so a plain holder creator is used instead of a
			// template selector.
			var filteredRecyclerView = FilteredRecyclerView;
			filteredRecyclerView.SetViewHolderCreator((itemView, context) => new AddIndicatorFilteredItemViewHolder(itemView, context));
			bindingSet.BindItemsSource(filteredRecyclerView, vm => vm.FilteredIndicators);

			bindingSet.BindVisibility(filteredRecyclerView, vm => vm.IsFilteredListVisible);

			bindingSet.BindVisibility(ProgressBar, vm => vm.IsLoading);

			bindingSet.BindText(SearchTextView, vm => vm.FilterText, null, null, MvxBindingMode.TwoWay);

			bindingSet.BindClick(CancelSearchImage, vm => vm.ClearFilterCommand);

			// The clear icon shares IsFilteredListVisible with the flat list, so it is visible
			// exactly when search results are.
			bindingSet.BindVisibility(CancelSearchImage, vm => vm.IsFilteredListVisible);
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			SearchTextView.SetFocusAndShowKeyboard();
		}

		protected override void Localize(View view)
		{
			base.Localize(view);

			SearchTextView.TextViewHint = MobileStrings.TypeIndicatorNameLikeSmaOrRsi;
		}

		#endregion
	}
}
