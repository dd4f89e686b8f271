/*
 * Keeps one fragment per page, tagged by container id and item id, and gathers a pager update's
 * attaches, adds and detaches into one transaction that FinishUpdate commits at once.
 */
using Android.Runtime;
using Android.Views;

namespace AndroidX.Fragment.App
{
    /// <summary>A pager adapter whose pages are fragments, added to the pager as its children and detached when their page is dropped.</summary>
    public abstract class FragmentPagerAdapter : AndroidX.ViewPager.Widget.PagerAdapter
    {
        public const int BehaviorSetUserVisibleHint = 0;
        public const int BehaviorResumeOnlyCurrentFragment = 1;

        private readonly FragmentManager _fragmentManager;
        private readonly int _behavior;
        private FragmentTransaction _currentTransaction;
        private Fragment _currentPrimaryItem;

        protected FragmentPagerAdapter(FragmentManager fm) : this(fm, BehaviorSetUserVisibleHint)
        {
        }

        protected FragmentPagerAdapter(FragmentManager fm, int behavior)
        {
            _fragmentManager = fm;
            // _behavior is never read. Visibility is always set through UserVisibleHint, whereas
            // AndroidX uses setMaxLifecycle instead for BehaviorResumeOnlyCurrentFragment.
            _behavior = behavior;
        }

        protected FragmentPagerAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract Fragment GetItem(int position);

        public virtual long GetItemId(int position) => position;

        public override void StartUpdate(ViewGroup container)
        {
            if (container.Id == View.NoId)
                throw new Java.Lang.IllegalStateException($"ViewPager with adapter {this} requires a view id");
        }

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            _currentTransaction ??= _fragmentManager.BeginTransaction();
            var itemId = GetItemId(position);
            var name = MakeFragmentName(container.Id, itemId);
            var fragment = _fragmentManager.FindFragmentByTag(name);
            if (fragment != null)
            {
                _currentTransaction.Attach(fragment);
            }
            else
            {
                fragment = GetItem(position);
                _currentTransaction.Add(container.Id, fragment, name);
            }

            if (fragment != _currentPrimaryItem)
                fragment.UserVisibleHint = false;
            return fragment;
        }

        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            _currentTransaction ??= _fragmentManager.BeginTransaction();
            _currentTransaction.Detach(fragment);
            if (fragment == _currentPrimaryItem)
                _currentPrimaryItem = null;
        }

        public override void SetPrimaryItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            var fragment = (Fragment)@object;
            if (fragment == _currentPrimaryItem)
                return;
            if (_currentPrimaryItem != null)
                _currentPrimaryItem.UserVisibleHint = false;
            if (fragment != null)
                fragment.UserVisibleHint = true;
            _currentPrimaryItem = fragment;
        }

        public override void FinishUpdate(ViewGroup container)
        {
            if (_currentTransaction == null)
                return;
            var transaction = _currentTransaction;
            _currentTransaction = null;
            transaction.CommitNowAllowingStateLoss();
        }

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => ((Fragment)@object).View == view;

        private static string MakeFragmentName(int viewId, long id) => "android:switcher:" + viewId + ":" + id;
    }
}
