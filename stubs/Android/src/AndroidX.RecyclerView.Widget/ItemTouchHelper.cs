/*
 * Moves rows only through the callback, with no touch handling. AttachToRecyclerView merely adds
 * the helper as a decoration, whereas AndroidX also installs touch listeners. Drag and Swipe,
 * which AndroidX lacks, run a gesture's callback sequence directly.
 */
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
    /// <summary>
    /// Drag and swipe of rows through a Callback. <see cref="Drag"/> is the device's drag of row i to row j: it selects the
    /// row, moves it one row at a time through OnMove/OnMoved as a finger passing each row would, then drops it.
    /// </summary>
    public class ItemTouchHelper : RecyclerView.ItemDecoration
    {
        public const int Up = 1;
        public const int Down = 2;
        public const int Left = 4;
        public const int Right = 8;
        public const int Start = 16;
        public const int End = 32;
        public const int ActionStateIdle = 0;
        public const int ActionStateSwipe = 1;
        public const int ActionStateDrag = 2;
        public const int AnimationTypeSwipeSuccess = 2;
        public const int AnimationTypeSwipeCancel = 4;
        public const int AnimationTypeDrag = 8;

        private readonly Callback _callback;
        private RecyclerView _recyclerView;
        private RecyclerView.ViewHolder _selected;

        public ItemTouchHelper(Callback callback)
        {
            _callback = callback;
        }

        protected ItemTouchHelper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public void AttachToRecyclerView(RecyclerView recyclerView)
        {
            if (_recyclerView == recyclerView)
                return;
            _recyclerView?.RemoveItemDecoration(this);
            _recyclerView = recyclerView;
            _recyclerView?.AddItemDecoration(this);
        }

        public void StartDrag(RecyclerView.ViewHolder viewHolder)
        {
            if (_recyclerView == null || viewHolder?.ItemView.Parent != _recyclerView)
                return;
            if (!HasFlag(viewHolder, ActionStateDrag, Up | Down | Left | Right | Start | End))
                return;
            Select(viewHolder, ActionStateDrag);
        }

        public void StartSwipe(RecyclerView.ViewHolder viewHolder)
        {
            if (_recyclerView == null || viewHolder?.ItemView.Parent != _recyclerView)
                return;
            // Unlike AndroidX, which logs and returns when the callback grants no swipe direction,
            // this stub selects the row for swiping without checking swipe flags.
            Select(viewHolder, ActionStateSwipe);
        }

        /// <summary>Drags the row at <paramref name="fromPosition"/> to <paramref name="toPosition"/> and drops it there; returns the position it was dropped at.</summary>
        public int Drag(int fromPosition, int toPosition)
        {
            if (_recyclerView == null)
                throw new Java.Lang.IllegalStateException("ItemTouchHelper is not attached to a RecyclerView");
            var holder = _recyclerView.FindViewHolderForAdapterPosition(fromPosition)
                         ?? throw new Java.Lang.IndexOutOfBoundsException($"No row at position {fromPosition}");
            var direction = toPosition > fromPosition ? Down : Up;
            if (_selected != holder)
            {
                if (!HasFlag(holder, ActionStateDrag, direction) && toPosition != fromPosition)
                    return fromPosition;
                Select(holder, ActionStateDrag);
            }

            var current = holder.AdapterPosition;
            while (current != toPosition && current >= 0)
            {
                var next = current + (toPosition > current ? 1 : -1);
                var target = _recyclerView.FindViewHolderForAdapterPosition(next);
                if (target == null || !_callback.CanDropOver(_recyclerView, holder, target))
                    break;
                if (!_callback.OnMove(_recyclerView, holder, target))
                    break;
                _callback.OnMoved(_recyclerView, holder, current, target, next, holder.ItemView.Left, target.ItemView.Top);
                if (holder.AdapterPosition == current)
                    break;
                current = holder.AdapterPosition;
            }

            Select(null, ActionStateIdle);
            return holder.AdapterPosition;
        }

        /// <summary>Swipes the row at <paramref name="position"/> off in <paramref name="direction"/> (Left, Right, Start or End).</summary>
        public void Swipe(int position, int direction)
        {
            var holder = _recyclerView?.FindViewHolderForAdapterPosition(position);
            if (holder == null || !HasFlag(holder, ActionStateSwipe, direction))
                return;
            Select(holder, ActionStateSwipe);
            _callback.OnSwiped(holder, direction);
            _selected = null;
            _callback.OnSelectedChanged(null, ActionStateIdle);
            _callback.ClearView(_recyclerView, holder);
        }

        private bool HasFlag(RecyclerView.ViewHolder holder, int actionState, int direction)
        {
            var flags = _callback.GetMovementFlags(_recyclerView, holder);
            // Start and End are tested as raw bits here; AndroidX first turns them into Left or
            // Right by the list's layout direction.
            return ((flags >> (actionState * Callback.DirectionFlagCount)) & 0xff & direction) != 0;
        }

        private void Select(RecyclerView.ViewHolder selected, int actionState)
        {
            if (selected == _selected && actionState != ActionStateIdle)
                return;
            var previous = _selected;
            _selected = selected;
            _callback.OnSelectedChanged(selected, actionState);
            if (previous != null && previous != selected)
                _callback.ClearView(_recyclerView, previous);
        }

        /// <summary>Tells the helper what a row may do and hears each move.</summary>
        public abstract class Callback : Java.Lang.Object
        {
            public const int DefaultDragAnimationDuration = 200;
            public const int DefaultSwipeAnimationDuration = 250;
            internal const int DirectionFlagCount = 8;

            protected Callback()
            {
            }

            protected Callback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Neither this property, IsItemViewSwipeEnabled nor the thresholds below are read by
            /// this stub, since it handles no touches.
            /// </summary>
            public virtual bool IsLongPressDragEnabled => true;

            public virtual bool IsItemViewSwipeEnabled => true;

            public abstract int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder);

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);

            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);

            public virtual bool CanDropOver(RecyclerView recyclerView, RecyclerView.ViewHolder current, RecyclerView.ViewHolder target) => true;

            public virtual void OnMoved(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, int fromPos, RecyclerView.ViewHolder target, int toPos, int x, int y)
            {
            }

            public virtual void OnSelectedChanged(RecyclerView.ViewHolder viewHolder, int actionState)
            {
            }

            public virtual void ClearView(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder)
            {
                viewHolder.ItemView.TranslationX = 0;
                viewHolder.ItemView.TranslationY = 0;
            }

            public virtual float GetSwipeThreshold(RecyclerView.ViewHolder viewHolder) => .5f;

            public virtual float GetMoveThreshold(RecyclerView.ViewHolder viewHolder) => .5f;

            public static int MakeMovementFlags(int dragFlags, int swipeFlags) =>
                MakeFlag(ActionStateIdle, swipeFlags | dragFlags) | MakeFlag(ActionStateSwipe, swipeFlags) | MakeFlag(ActionStateDrag, dragFlags);

            public static int MakeFlag(int actionState, int directions) => directions << (actionState * DirectionFlagCount);
        }

        /// <summary>A Callback with fixed drag and swipe directions.</summary>
        public abstract class SimpleCallback : Callback
        {
            protected SimpleCallback(int dragDirs, int swipeDirs)
            {
                DefaultDragDirs = dragDirs;
                DefaultSwipeDirs = swipeDirs;
            }

            protected SimpleCallback(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            public int DefaultDragDirs { get; set; }

            public int DefaultSwipeDirs { get; set; }

            public virtual int GetDragDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => DefaultDragDirs;

            public virtual int GetSwipeDirs(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) => DefaultSwipeDirs;

            public override int GetMovementFlags(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder) =>
                MakeMovementFlags(GetDragDirs(recyclerView, viewHolder), GetSwipeDirs(recyclerView, viewHolder));
        }
    }
}
