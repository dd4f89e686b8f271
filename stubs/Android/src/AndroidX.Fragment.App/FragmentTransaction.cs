/*
 * Records fragment operations for the stub FragmentManager to run. Expand turns each Replace into
 * removes of the container's other fragments followed by an add, and Op.Reversed gives the inverse
 * of each step.
 */
using Android.Runtime;

namespace AndroidX.Fragment.App
{
    /// <summary>A list of fragment operations; Commit queues it on the main looper, CommitNow runs it at once.</summary>
    public class FragmentTransaction : Java.Lang.Object, FragmentManager.IBackStackEntry
    {
        internal const int OpAdd = 1;
        internal const int OpRemove = 3;
        internal const int OpHide = 4;
        internal const int OpShow = 5;
        internal const int OpDetach = 6;
        internal const int OpAttach = 7;
        private const int OpReplace = 2;

        public const int TransitNone = 0;
        public const int TransitFragmentOpen = 4097;
        public const int TransitFragmentClose = 8194;
        public const int TransitFragmentFade = 4099;

        private static int _lastId;
        private readonly FragmentManager _manager;
        private readonly List<Op> _ops = new List<Op>();
        private bool _committed;

        internal FragmentTransaction(FragmentManager manager)
        {
            _manager = manager;
        }

        protected FragmentTransaction(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        internal bool PopRequest { get; set; }

        internal string PopName { get; set; }

        internal int PopFlags { get; set; }

        internal bool AddToBackStackRequested { get; private set; }

        internal List<Op> ExpandedOps { get; private set; }

        public int Id { get; private set; } = -1;

        public string Name { get; private set; }

        public bool IsEmpty => _ops.Count == 0;

        public bool IsAddToBackStackAllowed { get; private set; } = true;

        public FragmentTransaction Add(Fragment fragment, string tag) => AddOp(OpAdd, 0, fragment, tag);

        public FragmentTransaction Add(int containerViewId, Fragment fragment) => AddOp(OpAdd, containerViewId, fragment, null);

        public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) => AddOp(OpAdd, containerViewId, fragment, tag);

        /// <summary>
        /// Unlike AndroidX, which throws IllegalArgumentException when Replace gets container id 0,
        /// this stub queues the op.
        /// </summary>
        public FragmentTransaction Replace(int containerViewId, Fragment fragment) => AddOp(OpReplace, containerViewId, fragment, null);

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) => AddOp(OpReplace, containerViewId, fragment, tag);

        public FragmentTransaction Remove(Fragment fragment) => AddOp(OpRemove, 0, fragment, null);

        public FragmentTransaction Show(Fragment fragment) => AddOp(OpShow, 0, fragment, null);

        public FragmentTransaction Hide(Fragment fragment) => AddOp(OpHide, 0, fragment, null);

        public FragmentTransaction Attach(Fragment fragment) => AddOp(OpAttach, 0, fragment, null);

        public FragmentTransaction Detach(Fragment fragment) => AddOp(OpDetach, 0, fragment, null);

        public FragmentTransaction AddToBackStack(string name)
        {
            if (!IsAddToBackStackAllowed)
                throw new Java.Lang.IllegalStateException("This FragmentTransaction is not allowed to be added to the back stack.");
            AddToBackStackRequested = true;
            Name = name;
            return this;
        }

        public FragmentTransaction DisallowAddToBackStack()
        {
            if (AddToBackStackRequested)
                throw new Java.Lang.IllegalStateException("This transaction is already being added to the back stack");
            IsAddToBackStackAllowed = false;
            return this;
        }

        /// <summary>
        /// The animation, transition and reordering setters ignore their arguments and only return
        /// the transaction, whereas AndroidX stores them for the commit.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit) => this;

        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit) => this;

        public FragmentTransaction SetTransition(int transit) => this;

        public FragmentTransaction SetReorderingAllowed(bool reorderingAllowed) => this;

        public FragmentTransaction SetPrimaryNavigationFragment(Fragment fragment)
        {
            // Takes effect on the manager at once, even if the transaction is never committed;
            // AndroidX queues it as an op that is applied at commit.
            _manager.PrimaryNavigationFragment = fragment;
            return this;
        }

        public virtual int Commit() => CommitInternal();

        public virtual int CommitAllowingStateLoss() => CommitInternal();

        public virtual void CommitNow()
        {
            DisallowAddToBackStack();
            MarkCommitted();
            _manager.ExecuteNow(this);
        }

        public virtual void CommitNowAllowingStateLoss() => CommitNow();

        private int CommitInternal()
        {
            MarkCommitted();
            Id = AddToBackStackRequested ? Interlocked.Increment(ref _lastId) : -1;
            _manager.Enqueue(this);
            return Id;
        }

        private void MarkCommitted()
        {
            if (_committed)
                throw new Java.Lang.IllegalStateException("commit already called");
            _committed = true;
        }

        private FragmentTransaction AddOp(int command, int containerViewId, Fragment fragment, string tag)
        {
            if (fragment == null)
                throw new Java.Lang.IllegalArgumentException("Cannot add a null fragment");
            if (tag != null && fragment.Tag != null && tag != fragment.Tag)
                throw new Java.Lang.IllegalStateException($"Can't change tag of fragment {fragment}: was {fragment.Tag} now {tag}");
            if (containerViewId != 0 && fragment.Id != 0 && fragment.Id != containerViewId && fragment.Added)
                throw new Java.Lang.IllegalStateException($"Can't change container ID of fragment {fragment}");
            _ops.Add(new Op(command, fragment, containerViewId, tag));
            return this;
        }

        internal List<Op> Expand(List<Fragment> added)
        {
            var current = added.ToList();
            var result = new List<Op>();
            foreach (var op in _ops)
            {
                if (op.Command == OpReplace)
                {
                    foreach (var old in current.Where(f => f.ContainerId == op.ContainerId && f != op.Fragment).ToList())
                    {
                        result.Add(new Op(OpRemove, old, 0, null));
                        current.Remove(old);
                    }

                    result.Add(new Op(OpAdd, op.Fragment, op.ContainerId, op.Tag));
                    current.Add(op.Fragment);
                    continue;
                }

                if (op.Command == OpAdd)
                    current.Add(op.Fragment);
                else if (op.Command == OpRemove)
                    current.Remove(op.Fragment);
                result.Add(op);
            }

            ExpandedOps = result;
            return result;
        }

        internal sealed class Op
        {
            public Op(int command, Fragment fragment, int containerId, string tag)
            {
                Command = command;
                Fragment = fragment;
                ContainerId = containerId;
                Tag = tag;
            }

            public int Command { get; }

            public Fragment Fragment { get; }

            public int ContainerId { get; }

            public string Tag { get; }

            public Op Reversed()
            {
                switch (Command)
                {
                    case OpAdd: return new Op(OpRemove, Fragment, 0, null);
                    case OpRemove: return new Op(OpAdd, Fragment, Fragment.ContainerId, null);
                    case OpShow: return new Op(OpHide, Fragment, 0, null);
                    case OpHide: return new Op(OpShow, Fragment, 0, null);
                    case OpAttach: return new Op(OpDetach, Fragment, 0, null);
                    default: return new Op(OpAttach, Fragment, 0, null);
                }
            }
        }
    }
}
