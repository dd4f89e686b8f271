/*
 * Scrolls a RecyclerView so a bound index becomes the first item, retrying until the items are
 * laid out. Each new int is stored and a Scroll call is queued on the UI thread dispatcher at low
 * priority; Scroll asks the layout manager to scroll to the stored index and checks the first
 * completely visible position. If the items are not laid out yet, Scroll queues itself again.
 * Every queued call carries the same cancellation token, which Dispose cancels.
 */
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using static Core.Framework.Extension.Extensions.ToStringExtensions;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using MvvmCross.Binding.Droid.Target;
using System;
using System.Linq;

namespace Mobile.Droid.miriNex.Bindings
{
    public class IndexToScrollBinding : MvxAndroidTargetBinding
    {        
        public const string Name = "IndexToScrollBinding";


        public IndexToScrollBinding(DecoratedRecyclerView view)
            : base(view)
        {
            _view = view;
            _uiThreadDispatcher = RootResolver.Instance.Resolve<IUIThreadDispatcher>();

            _privateCancellationToken = new PrivateCancellationToken();

            // A runtime id is appended to the logger name so log lines from separate instances can
            // be told apart.
            var uid = RuntimeIdProvider.GenerateId();
            _logger = LoggerFactory.GetClassLogger(Name + uid);
        }
        
        public override Type TargetType => typeof(int?);

        private void DispatchScroll()
        {
            _logger.Info($"DispatchScroll, indexToScroll: {_indexToScroll.ToStringOrNullValue()}");
            _uiThreadDispatcher.ExecuteAsync(Scroll, DispatcherPriority.Low, _privateCancellationToken.PublicToken);
        }


        protected override void SetValueImpl(object target, object value)
        {
            // Null and any non-int value are ignored, leaving the previous index and any pending
            // retry as they are.
            if (!(value is int index))
            {
                return;
            }

            _indexToScroll = index;
            DispatchScroll();
        }

        private void Scroll()
        {
            // The index is read when the queued call runs, not when it was queued, so a newer
            // value set in between is the one scrolled to.
            var indexToScroll = _indexToScroll;
            if (indexToScroll == null)
            {
                return;
            }

            var indexToScrollValue = indexToScroll.Value;

            var firstCompletelyVisibleItemPosition = GetFirstVisibleItemPosition(indexToScrollValue);

            var isNeedToScroll = firstCompletelyVisibleItemPosition != indexToScrollValue;
            // NoPosition (-1) while the adapter has items but none are attached means the items are
            // not laid out yet, so the scroll result cannot be checked.
            var layoutManager = _view.GetLayoutManager();
            var noPosition = firstCompletelyVisibleItemPosition == NoPosition
                && layoutManager != null && layoutManager.ChildCount == 0 && layoutManager.ItemCount > 0;
            _logger.Info($"isNeedToScroll: {isNeedToScroll}, noPosition: {noPosition}");

            // Example: index 5 with 20 items and no attached children gives -1, which differs from
            // 5 and counts as not laid out, so another Scroll is queued. Once laid out, a first
            // visible position of 4 does not retry. A layout manager of another kind gives null,
            // which is not -1, so it never retries.
            if (isNeedToScroll && noPosition)
            {
                DispatchScroll();
            }
        }

        private int? GetFirstVisibleItemPosition(int indexToScroll)
        {
            var layoutManager = _view.GetLayoutManager();
            switch (layoutManager)
            {
                case LinearLayoutManager linearLayoutManager:
                {
                    linearLayoutManager.ScrollToPositionWithOffset(indexToScroll, 0);
                    return linearLayoutManager.FindFirstCompletelyVisibleItemPosition();
                }
                case StaggeredGridLayoutManager staggeredGridLayoutManager:
                {
                    staggeredGridLayoutManager.ScrollToPositionWithOffset(indexToScroll, 0);
                    // A staggered grid reports one first completely visible position per span; the
                    // smallest is taken.
                    return staggeredGridLayoutManager.FindFirstCompletelyVisibleItemPositions(null).Min();
                }
            }

            return null;
        }


        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _privateCancellationToken.Cancel();
            }

            base.Dispose(isDisposing);
        }

        #region NoPosition

        private const int NoPosition = -1;

        #endregion

        private readonly ILogger _logger;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        private readonly DecoratedRecyclerView _view;
        private int? _indexToScroll;
    }
}
