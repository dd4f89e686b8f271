/*
 * Lets watchlist rows be reordered by vertical drag, with swiping disabled. The footer row can
 * never be a drop target. The remove icon is shown while a row is being dragged. When the row is
 * dropped, one call passes the row's starting and final positions to the view model's Move method
 * through the main-thread dispatcher. _dragIndex carries the starting position from the first
 * OnMoved call of a drag to ClearView.
 */
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
	public class EditWatchlistViewCallback : ItemTouchHelper.Callback
	{
		[CanBeNull]
		IMainThreadDispatcher _mainThreadDispatcher;
		/// <summary>
		/// A value of -1 means no drag is in progress.
		/// </summary>
		int _dragIndex = -1;

		public EditWatchlistViewCallback(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public EditWatchlistViewCallback()
		{
		}

		/// <summary>
		/// Drags must be started explicitly with ItemTouchHelper.StartDrag.
		/// </summary>
		public override bool IsLongPressDragEnabled => false;

		public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
		{	
			// No swipe flags are set, which is why OnSwiped is empty.
			return MakeMovementFlags (ItemTouchHelper.Up | ItemTouchHelper.Down, 0);
		}
		public override bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target)
		{	
			// Refusing the footer as a target keeps it the last row.
			return (!(target is EditWatchlistFooterRecyclerViewHolder));
		}

		public override void OnMoved(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, int fromPos, RecyclerView.ViewHolder target, int toPos, int x, int y)
		{	
			base.OnMoved(recyclerView, viewHolder, fromPos, target, toPos, x, y);
			var decoratedRecyclerView = recyclerView as Controls.RecyclerView.DecoratedRecyclerView;
			if (decoratedRecyclerView == null)
				return;
			// Only the first step of a drag is recorded. For example, dragging row 2 down two
			// places gives OnMoved(2,3) then OnMoved(3,4), and _dragIndex stays 2.
			if (_dragIndex < 0)
				_dragIndex = fromPos;
			((Controls.RecyclerView.DecoratedRecyclerViewAdapter)decoratedRecyclerView.Adapter).NotifyItemMoved(fromPos, toPos);
		}
		public override void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
		{	
			// The index is captured and reset before any early return, so the next drag starts
			// clean.
			int firstIndex = _dragIndex;
			_dragIndex = -1;
			base.ClearView(recyclerView, viewHolder);
			if (viewHolder == null)
				return;
			const int deleteIcon = Resource.Id.watchlistSymbolRemoveIcon;
			viewHolder.ItemView.FindViewById(deleteIcon).Visibility = ViewStates.Gone;
			var decoratedRecyclerView = recyclerView as Controls.RecyclerView.DecoratedRecyclerView;
			if (decoratedRecyclerView == null)
				return;
			// For the drag above, the row ends at 4 and Move(2,4) is sent. Dropping it back at 2
			// sends nothing.
			int secondIndex = viewHolder.AdapterPosition;
			if (firstIndex >= 0 && secondIndex >= 0 && firstIndex != secondIndex)
				ReallyMoved(decoratedRecyclerView, firstIndex, secondIndex);
		}

		public override void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
		{
			base.OnSelectedChanged(viewHolder, actionState);
			// The value 2 is ItemTouchHelper.ACTION_STATE_DRAG.
			const int draggableItemState = 2;
			if (viewHolder == null || actionState != draggableItemState)
				return;
			const int deleteIcon = Resource.Id.watchlistSymbolRemoveIcon;
			viewHolder.ItemView.FindViewById(deleteIcon).Visibility = ViewStates.Visible;
		}

		void ReallyMoved(Controls.RecyclerView.DecoratedRecyclerView recyclerView, int dragIndex, int dropIndex)
		{
			var viewModel = (IEditWatchlistViewModel) recyclerView.FooterDataContext;
			ResolveMainThreadDispatcherIfNeeded();
			// The move is queued at low priority rather than run inside the touch callback.
			_mainThreadDispatcher
				.NotNull()
				.ExecuteAsync(
					() => { viewModel?.Move(dragIndex, dropIndex); },
					DispatcherPriority.Low,
					PublicCancellationToken.None);
		}

		void ResolveMainThreadDispatcherIfNeeded()
		{
			if (_mainThreadDispatcher == null)
				_mainThreadDispatcher = RootResolver.Instance.Resolve<IMainThreadDispatcher>();
		}

		public override void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction)
		{	
		}
	}
}
