/*
 * Imitates the AndroidX FragmentManager: commits are queued and run from a post to the main
 * looper, each op moves fragments toward the manager's state, and back-stack entries are undone by
 * running their ops reversed, with no animations, transitions or saved state.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// Keeps an activity's (or a fragment's child) fragments, runs committed transactions on the main looper
    /// (CommitNow and ExecutePendingTransactions at once) and moves each fragment to the state of its host.
    /// </summary>
    public class FragmentManager : Java.Lang.Object
    {
        public const int PopBackStackInclusive = 1;

        private readonly FragmentActivity _activity;
        private readonly List<Fragment> _added = new List<Fragment>();
        private readonly List<Fragment> _active = new List<Fragment>();
        private readonly List<FragmentTransaction> _pending = new List<FragmentTransaction>();
        private readonly List<FragmentTransaction> _backStack = new List<FragmentTransaction>();
        private readonly List<IOnBackStackChangedListener> _backStackListeners = new List<IOnBackStackChangedListener>();
        private int _state;
        private bool _executing;
        private bool _executeScheduled;

        internal FragmentManager(FragmentActivity activity)
        {
            _activity = activity;
        }

        internal FragmentManager(Fragment parent)
        {
            ParentFragment = parent;
        }

        protected FragmentManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal Fragment ParentFragment { get; }

        internal FragmentActivity HostActivity => _activity ?? ParentFragment?.Host;

        public event EventHandler BackStackChanged;

        public IList<Fragment> Fragments => _added.ToList();

        public int BackStackEntryCount => _backStack.Count;

        public bool IsDestroyed { get; private set; }

        /// <summary>
        /// Always false in this stub, so a commit never fails for state loss; AndroidX turns it
        /// true after the host saves its state and then throws on Commit.
        /// </summary>
        public bool IsStateSaved => false;

        public Fragment PrimaryNavigationFragment { get; internal set; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);

        public Fragment FindFragmentById(int id)
        {
            for (var i = _added.Count - 1; i >= 0; i--)
            {
                if (_added[i].Id == id)
                    return _added[i];
            }

            return _active.LastOrDefault(f => f.Id == id);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            if (tag == null)
                return null;
            for (var i = _added.Count - 1; i >= 0; i--)
            {
                if (_added[i].Tag == tag)
                    return _added[i];
            }

            return _active.LastOrDefault(f => f.Tag == tag);
        }

        public void AddOnBackStackChangedListener(IOnBackStackChangedListener listener) => _backStackListeners.Add(listener);

        public void RemoveOnBackStackChangedListener(IOnBackStackChangedListener listener) => _backStackListeners.Remove(listener);

        public IBackStackEntry GetBackStackEntryAt(int index) => _backStack[index];

        public bool ExecutePendingTransactions()
        {
            if (_executing)
                throw new Java.Lang.IllegalStateException("FragmentManager is already executing transactions");
            var didSomething = false;
            while (_pending.Count > 0)
            {
                var transaction = _pending[0];
                _pending.RemoveAt(0);
                Execute(transaction, false);
                didSomething = true;
            }

            foreach (var fragment in _added.ToList())
                fragment.ChildFragmentManagerIfCreated?.ExecutePendingTransactions();
            return didSomething;
        }

        public void PopBackStack() => Enqueue(new FragmentTransaction(this) { PopRequest = true });

        public void PopBackStack(string name, int flags) => Enqueue(new FragmentTransaction(this) { PopRequest = true, PopName = name, PopFlags = flags });

        public bool PopBackStackImmediate()
        {
            ExecutePendingTransactions();
            return PopBackStackState(null, 0);
        }

        public bool PopBackStackImmediate(string name, int flags)
        {
            ExecutePendingTransactions();
            return PopBackStackState(name, flags);
        }

        internal int Enqueue(FragmentTransaction transaction)
        {
            _pending.Add(transaction);
            ScheduleExecute();
            // The id returned is the entry's coming position in the back stack, so ids can repeat
            // after pops (one entry stacked and none pending gives 1 + 1 - 1 = 1); AndroidX hands
            // out ids from a counter that only grows.
            return transaction.AddToBackStackRequested ? _backStack.Count + _pending.Count(t => t.AddToBackStackRequested) - 1 : -1;
        }

        internal void ExecuteNow(FragmentTransaction transaction)
        {
            ExecutePendingTransactions();
            Execute(transaction, false);
        }

        private void ScheduleExecute()
        {
            if (_executeScheduled)
                return;
            _executeScheduled = true;
            new Handler(Looper.MainLooper).Post(() =>
            {
                _executeScheduled = false;
                if (!IsDestroyed && !_executing)
                    ExecutePendingTransactions();
            });
        }

        private void Execute(FragmentTransaction transaction, bool pop)
        {
            _executing = true;
            var backStackChanged = false;
            try
            {
                if (transaction.PopRequest)
                {
                    _executing = false;
                    backStackChanged = PopBackStackState(transaction.PopName, transaction.PopFlags);
                    return;
                }

                RunOps(transaction.Expand(_added), pop);
                if (!pop && transaction.AddToBackStackRequested)
                {
                    _backStack.Add(transaction);
                    foreach (var op in transaction.ExpandedOps)
                        op.Fragment.BackStackNesting++;
                    backStackChanged = true;
                }
            }
            finally
            {
                _executing = false;
            }

            if (backStackChanged)
                RaiseBackStackChanged();
        }

        private bool PopBackStackState(string name, int flags)
        {
            if (_backStack.Count == 0)
                return false;
            var index = _backStack.Count - 1;
            if (name != null)
            {
                index = _backStack.FindLastIndex(t => t.Name == name);
                if (index < 0)
                    return false;
                if ((flags & PopBackStackInclusive) == 0)
                    index++;
            }

            if (index >= _backStack.Count)
                return false;
            for (var i = _backStack.Count - 1; i >= index; i--)
            {
                var transaction = _backStack[i];
                _backStack.RemoveAt(i);
                foreach (var op in transaction.ExpandedOps)
                    op.Fragment.BackStackNesting--;
                _executing = true;
                try
                {
                    RunOps(transaction.ExpandedOps.AsEnumerable().Reverse().Select(op => op.Reversed()).ToList(), true);
                }
                finally
                {
                    _executing = false;
                }
            }

            RaiseBackStackChanged();
            return true;
        }

        private void RaiseBackStackChanged()
        {
            foreach (var listener in _backStackListeners.ToList())
                listener.OnBackStackChanged();
            BackStackChanged?.Invoke(this, EventArgs.Empty);
        }

        private void RunOps(List<FragmentTransaction.Op> ops, bool pop)
        {
            foreach (var op in ops)
            {
                var fragment = op.Fragment;
                switch (op.Command)
                {
                    case FragmentTransaction.OpAdd:
                        if (fragment.Manager != null && fragment.Manager != this)
                            throw new Java.Lang.IllegalStateException($"Fragment {fragment} is already added to another FragmentManager.");
                        if (_added.Contains(fragment))
                            throw new Java.Lang.IllegalStateException($"Fragment already added: {fragment}");
                        fragment.Manager = this;
                        if (op.ContainerId != 0 || !pop)
                        {
                            fragment.ContainerId = op.ContainerId;
                            fragment.Id = op.ContainerId;
                        }

                        if (op.Tag != null)
                            fragment.Tag = op.Tag;
                        fragment.Added = true;
                        fragment.Removing = false;
                        _added.Add(fragment);
                        if (!_active.Contains(fragment))
                            _active.Add(fragment);
                        MoveToExpectedState(fragment);
                        break;
                    case FragmentTransaction.OpRemove:
                        if (_added.Remove(fragment))
                        {
                            fragment.Added = false;
                            fragment.Removing = true;
                            MoveToExpectedState(fragment);
                        }

                        break;
                    case FragmentTransaction.OpShow:
                        fragment.SetHidden(false);
                        break;
                    case FragmentTransaction.OpHide:
                        fragment.SetHidden(true);
                        break;
                    case FragmentTransaction.OpDetach:
                        if (!fragment.Detached)
                        {
                            fragment.Detached = true;
                            _added.Remove(fragment);
                            fragment.Added = false;
                            MoveToExpectedState(fragment);
                        }

                        break;
                    case FragmentTransaction.OpAttach:
                        if (fragment.Detached)
                        {
                            fragment.Detached = false;
                            if (!_added.Contains(fragment))
                                _added.Add(fragment);
                            fragment.Added = true;
                            MoveToExpectedState(fragment);
                        }

                        break;
                }
            }
        }

        internal void DispatchState(int state)
        {
            if (_state == state)
                return;
            _state = state;
            foreach (var fragment in _active.ToList())
                MoveToExpectedState(fragment);
            if (state == Fragment.StateInitializing)
                IsDestroyed = true;
            else
                IsDestroyed = false;
        }

        private int ExpectedState(Fragment fragment)
        {
            if (fragment.Added && !fragment.Detached)
                return _state;
            if (fragment.Detached)
                return Math.Min(_state, Fragment.StateCreated);
            if (fragment.Removing && fragment.BackStackNesting > 0)
                return Math.Min(_state, Fragment.StateCreated);
            return Fragment.StateInitializing;
        }

        private void MoveToExpectedState(Fragment fragment)
        {
            var target = ExpectedState(fragment);
            while (fragment.State < target)
            {
                switch (fragment.State)
                {
                    case Fragment.StateInitializing:
                        fragment.PerformAttach(this);
                        break;
                    case Fragment.StateAttached:
                        fragment.PerformCreate();
                        break;
                    case Fragment.StateCreated:
                        fragment.PerformCreateView(FindContainer(fragment));
                        break;
                    case Fragment.StateViewCreated:
                        fragment.PerformStart();
                        break;
                    case Fragment.StateStarted:
                        fragment.PerformResume();
                        break;
                }
            }

            while (fragment.State > target)
            {
                switch (fragment.State)
                {
                    case Fragment.StateResumed:
                        fragment.PerformPause();
                        break;
                    case Fragment.StateStarted:
                        fragment.PerformStop();
                        break;
                    case Fragment.StateViewCreated:
                        fragment.PerformDestroyView();
                        break;
                    case Fragment.StateCreated:
                        fragment.PerformDestroy();
                        break;
                    case Fragment.StateAttached:
                        fragment.PerformDetach();
                        break;
                }
            }

            if (fragment.State == Fragment.StateInitializing && !fragment.Added)
            {
                _active.Remove(fragment);
                if (fragment.Manager == this && fragment.BackStackNesting <= 0)
                    fragment.Manager = null;
            }
        }

        private ViewGroup FindContainer(Fragment fragment)
        {
            if (fragment.ContainerId == 0)
                return null;
            View found = ParentFragment != null
                ? ParentFragment.View?.FindViewById(fragment.ContainerId)
                : _activity?.FindViewById(fragment.ContainerId);
            return found as ViewGroup ?? throw new Java.Lang.IllegalArgumentException(
                $"No view found for id 0x{fragment.ContainerId:x} for fragment {fragment}");
        }

        public interface IOnBackStackChangedListener : IJavaObject
        {
            void OnBackStackChanged();
        }

        public interface IBackStackEntry : IJavaObject
        {
            int Id { get; }

            string Name { get; }
        }
    }
}
