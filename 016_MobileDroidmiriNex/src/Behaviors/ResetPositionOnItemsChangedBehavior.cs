/*
 * Scrolls a recycler view back to its first item each time its adapter reports a data-set change,
 * and once more on the UI thread right after construction. The constructor subscribes to the
 * adapter and queues that first reset. Dispose cancels the queued reset if it has not yet run and
 * unsubscribes. Attach builds an instance through a factory taken from the resolver.
 */
using System;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using AndroidX.RecyclerView.Widget;

namespace Mobile.Droid.miriNex.Behaviors
{
	public class ResetPositionOnItemsChangedBehavior : IDisposable
	{
		private readonly DecoratedRecyclerViewAdapter _adapter;
		private readonly PrivateCancellationToken _privateCancellationToken;
		private readonly RecyclerView _recyclerView;

		public ResetPositionOnItemsChangedBehavior(DecoratedRecyclerView recyclerView, IUIThreadDispatcher uiThreadDispatcher)
		{
			_recyclerView = recyclerView;
			// The adapter must already be set on the view and be a DecoratedRecyclerViewAdapter,
			// or this cast throws.
			_adapter = (DecoratedRecyclerViewAdapter)_recyclerView.GetAdapter();
			_privateCancellationToken = new PrivateCancellationToken();

			_adapter.DataSetChanged += ResetPosition;
			uiThreadDispatcher.ExecuteAsync(ResetPosition, _privateCancellationToken.PublicToken);
		}

		public static IDisposable Attach(DecoratedRecyclerView recyclerView)
		{
			var builder = Resolver.Instance.Resolve<Func<DecoratedRecyclerView, ResetPositionOnItemsChangedBehavior>>();
			return builder(recyclerView);
		}

		private void ResetPosition()
		{
			// An empty adapter has no position 0 to scroll to, so the reset is skipped.
			if (_adapter.ItemCount > 0)
			{
				_recyclerView.ScrollToPosition(0);
			}
		}

		public void Dispose()
		{
			_privateCancellationToken.Cancel();
			_adapter.DataSetChanged -= ResetPosition;
		}
	}
}
