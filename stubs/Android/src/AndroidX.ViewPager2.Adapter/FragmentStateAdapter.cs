/*
 * Unlike AndroidX, a page's fragment is removed as soon as its holder is recycled and its saved
 * state is not kept, so a page shown again gets a fresh fragment from CreateFragment.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace AndroidX.ViewPager2.Adapter
{
    /// <summary>A ViewPager2 adapter whose pages are fragments: a page's fragment is added when it is shown and removed when it is dropped.</summary>
    public abstract class FragmentStateAdapter : RecyclerView.Widget.RecyclerView.Adapter
    {
        private readonly FragmentManager _fragmentManager;
        private readonly Dictionary<long, Fragment.App.Fragment> _fragments = new Dictionary<long, Fragment.App.Fragment>();

        protected FragmentStateAdapter(FragmentActivity fragmentActivity) : this(fragmentActivity.SupportFragmentManager)
        {
        }

        protected FragmentStateAdapter(Fragment.App.Fragment fragment) : this(fragment.ChildFragmentManager)
        {
        }

        protected FragmentStateAdapter(FragmentManager fragmentManager)
        {
            _fragmentManager = fragmentManager;
            HasStableIds = true;
        }

        protected FragmentStateAdapter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public abstract Fragment.App.Fragment CreateFragment(int position);

        public override long GetItemId(int position) => position;

        public virtual bool ContainsItem(long itemId) => itemId >= 0 && itemId < ItemCount;

        public override RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) =>
            FragmentViewHolder.Create(parent);

        public override void OnBindViewHolder(RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var pageHolder = (FragmentViewHolder)holder;
            var itemId = GetItemId(position);
            pageHolder.BoundItemId = itemId;
            if (!_fragments.TryGetValue(itemId, out var fragment))
            {
                fragment = CreateFragment(position);
                _fragments[itemId] = fragment;
            }

            if (!fragment.IsAdded)
                _fragmentManager.BeginTransaction().Add(fragment, "f" + itemId).CommitNowAllowingStateLoss();
            PlaceView(pageHolder, fragment);
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            var pageHolder = (FragmentViewHolder)holder;
            pageHolder.Container.RemoveAllViews();
            if (pageHolder.BoundItemId is long itemId && _fragments.TryGetValue(itemId, out var fragment))
            {
                _fragments.Remove(itemId);
                if (fragment.IsAdded)
                    _fragmentManager.BeginTransaction().Remove(fragment).CommitNowAllowingStateLoss();
            }

            pageHolder.BoundItemId = null;
        }

        private static void PlaceView(FragmentViewHolder holder, Fragment.App.Fragment fragment)
        {
            var view = fragment.View;
            if (view == null || view.Parent == holder.Container)
                return;
            (view.Parent as ViewGroup)?.RemoveView(view);
            holder.Container.RemoveAllViews();
            holder.Container.AddView(view);
        }
    }

    /// <summary>The holder of one fragment page: an empty frame the fragment's view goes into.</summary>
    public sealed class FragmentViewHolder : RecyclerView.Widget.RecyclerView.ViewHolder
    {
        private FragmentViewHolder(FrameLayout container) : base(container)
        {
        }

        public FrameLayout Container => (FrameLayout)ItemView;

        internal long? BoundItemId { get; set; }

        internal static FragmentViewHolder Create(ViewGroup parent)
        {
            var container = new FrameLayout(parent.Context) { Id = View.GenerateViewId() };
            container.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            container.SaveEnabled = false;
            return new FragmentViewHolder(container);
        }
    }
}
