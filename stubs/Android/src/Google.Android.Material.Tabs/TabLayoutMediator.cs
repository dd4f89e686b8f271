using Android.Runtime;
using AndroidX.ViewPager2.Widget;

namespace Google.Android.Material.Tabs
{
    /// <summary>Ties a TabLayout to a ViewPager2: one tab per adapter item, configured by the strategy, selection followed both ways.</summary>
    public sealed class TabLayoutMediator : Java.Lang.Object
    {
        private readonly TabLayout _tabLayout;
        private readonly ViewPager2 _viewPager;
        private readonly ITabConfigurationStrategy _strategy;
        private PageCallback _pageCallback;

        public TabLayoutMediator(TabLayout tabLayout, ViewPager2 viewPager, ITabConfigurationStrategy tabConfigurationStrategy)
            : this(tabLayout, viewPager, true, tabConfigurationStrategy)
        {
        }

        /// <summary>
        /// The autoRefresh argument is ignored, so tabs are built once in Attach and never rebuilt
        /// when the adapter's data changes, unlike Material's mediator, which with autoRefresh
        /// repopulates on adapter changes.
        /// </summary>
        public TabLayoutMediator(TabLayout tabLayout, ViewPager2 viewPager, bool autoRefresh, ITabConfigurationStrategy tabConfigurationStrategy)
        {
            _tabLayout = tabLayout;
            _viewPager = viewPager;
            _strategy = tabConfigurationStrategy;
        }

        public bool IsAttached { get; private set; }

        public void Attach()
        {
            if (IsAttached)
                throw new Java.Lang.IllegalStateException("TabLayoutMediator is already attached");
            if (_viewPager.Adapter == null)
                throw new Java.Lang.IllegalStateException("TabLayoutMediator attached before ViewPager2 has an adapter");
            IsAttached = true;
            _pageCallback = new PageCallback(_tabLayout);
            _viewPager.RegisterOnPageChangeCallback(_pageCallback);
            _tabLayout.TabSelected += OnTabSelected;
            PopulateTabs();
        }

        public void Detach()
        {
            if (!IsAttached)
                return;
            _viewPager.UnregisterOnPageChangeCallback(_pageCallback);
            _tabLayout.TabSelected -= OnTabSelected;
            IsAttached = false;
        }

        private void PopulateTabs()
        {
            _tabLayout.RemoveAllTabs();
            var count = _viewPager.Adapter?.ItemCount ?? 0;
            for (var i = 0; i < count; i++)
            {
                var tab = _tabLayout.NewTab();
                _strategy.OnConfigureTab(tab, i);
                _tabLayout.AddTab(tab, false);
            }

            if (count > 0)
                _tabLayout.SelectTab(_tabLayout.GetTabAt(Math.Min(_viewPager.CurrentItem, count - 1)));
        }

        private void OnTabSelected(object sender, TabLayout.TabSelectedEventArgs e)
        {
            if (_viewPager.CurrentItem != e.Tab.Position)
                _viewPager.SetCurrentItem(e.Tab.Position, true);
        }

        /// <summary>
        /// Only page selection is followed; unlike Material's callback, drag offsets are not passed
        /// on, so the tab indicator does not slide during a swipe.
        /// </summary>
        private sealed class PageCallback : ViewPager2.OnPageChangeCallback
        {
            private readonly TabLayout _tabLayout;

            public PageCallback(TabLayout tabLayout) => _tabLayout = tabLayout;

            public override void OnPageSelected(int position)
            {
                if (position < _tabLayout.TabCount && _tabLayout.SelectedTabPosition != position)
                    _tabLayout.SelectTab(_tabLayout.GetTabAt(position));
            }
        }

        public interface ITabConfigurationStrategy : IJavaObject
        {
            void OnConfigureTab(TabLayout.Tab tab, int position);
        }
    }
}
