using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
	/// <summary>
	/// Row of the watchlist editor: the symbol name and its remove icon. A long press on the row
	/// starts dragging it through the editor's ItemTouchHelper, whose callback reports the move to
	/// the view model when the row is dropped.
	/// </summary>
	public class EditWatchlistItemRecyclerViewHolder : BaseRecyclerViewHolder<IEditWatchlistSymbolItemViewModel>
	{
		[NotNull]
		private readonly ItemTouchHelper _itemTouchHelper;

		public EditWatchlistItemRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context, [NotNull] ItemTouchHelper itemTouchHelper)
			: base(itemView, context)
		{
			_itemTouchHelper = itemTouchHelper;
			DragArea.LongClick += OnDragAreaLongClick;
		}

		/// <summary>
		/// The row container when the layout has one, otherwise the whole row.
		/// </summary>
		private View DragArea => FindViewById<View>(Resource.Id.EditWatchlistListItemContainerView) ?? ItemView;

		private TextView SymbolNameTextView => FindViewById<TextView>(Resource.Id.symbolNameTextView);

		private View RemoveIcon => FindViewById<View>(Resource.Id.watchlistSymbolRemoveIcon);

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IEditWatchlistSymbolItemViewModel>, IEditWatchlistSymbolItemViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			// Removing goes through the same inclusion toggle as the symbol lists' check boxes.
			bindingSet.BindText(SymbolNameTextView, vm => vm.SymbolName)
				.BindClick(RemoveIcon, vm => vm.IncludableSymbolViewModel.ToggleIsIncludedCommand);
		}

		private void OnDragAreaLongClick(object sender, View.LongClickEventArgs e)
		{
			_itemTouchHelper.StartDrag(this);
			e.Handled = true;
		}
	}
}
