/*
 * A FragmentPagerAdapter that feeds a DecoratedViewPager from an observable collection of tab view
 * models. It caches one fragment per tab view model. Collection changes and Title changes rebuild
 * the cache, keeping fragments for tabs that remain, then notify the pager and raise TabsChanged.
 * The adapter attaches itself to the pager only once there are tabs and the selected tab is in the
 * collection, then moves the pager to that tab without animation. The selected tab's fragment is
 * given immediate inflate priority when it is created or when pager state is restored.
 */
using System.Linq;
using Android.OS;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Navigation;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;
using Object = Java.Lang.Object;
using Application = Core.Framework.Extension.Application;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ViewPagerAdapter : FragmentPagerAdapter
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ViewPagerAdapter));

        private readonly DecoratedViewPager _decoratedViewPager;
        private readonly FragmentManager _fragmentManager;
        /// <summary>
        /// After a rebuild, tabs without a fragment map to null until GetItem creates one. The
        /// cache holds one fragment per tab, which GetItemPosition's Single lookup depends on.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ITabViewModel, Fragment> _fragmentByTabViewModelCache =
            new System.Collections.Generic.Dictionary<ITabViewModel, Fragment>();
        
        [CanBeNull]
        private ITabViewModel _selectedTab;

        [CanBeNull] 
        private IUIThreadCollection<ITabViewModel> _tabViewModels;

        public ViewPagerAdapter(
            FragmentManager fragmentManager,
            DecoratedViewPager decoratedViewPager
        ) : base(fragmentManager)
        {
            _fragmentManager = fragmentManager;
            _decoratedViewPager = decoratedViewPager;
        }

        [CanBeNull]
        public IUIThreadCollection<ITabViewModel> TabViewModels
        {
            get => _tabViewModels;
            set
            {
                // Reassigning the same collection does nothing, so it isn't subscribed twice.
                if (_tabViewModels == value)
                {
                    return;
                }
                
                _logger.Info($"The Pager {this._decoratedViewPager.GetHashCode()} setting TabViewModels. Value is {value.FormatForLog()}");

                // Handlers are removed from the old collection and its items before the field
                // changes, then added to the new ones.
                UnsubscribeFromTabViewModels();
                _tabViewModels = value;
                SubscribeToTabViewModels();
                
                UpdateFragments();
                InitAdapterIfNeeded();
            }
        }
        
        [CanBeNull]
        public ITabViewModel SelectedTab
        {
            get => _selectedTab;
            set
            {
                if (_selectedTab == value)
                {
                    return;
                }
                
                _selectedTab = value;
                SelectedTabChanged?.Invoke(this, System.EventArgs.Empty);
                
                InitAdapterIfNeeded();
            }
        }

        /// <summary>
        /// -1 when there is no collection. This also blocks InitAdapterIfNeeded and the
        /// restore-time priority change.
        /// </summary>
        private int SelectedTabIndex => TabViewModels?.IndexOf(SelectedTab) ?? -1;

        /// <summary>
        /// Count is computed from the collection on every call.
        /// </summary>
        public override int Count => TabViewModels?.Count() ?? 0;

        private Fragment SelectedTabFragment => GetFragmentFromCache(SelectedTabIndex)
                                                ?? _fragmentManager.FindFragmentById(SelectedTabIndex);

        private void UnsubscribeFromTabViewModels()
        {
            if (TabViewModels is null)
            {
                return;
            }

            TabViewModels.CollectionChanged -= OnCollectionChanged;

            foreach (var viewModel in TabViewModels)
            {
                viewModel.PropertyChanged -= OnPropertyChanged;
            }
        }

        private void OnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateFragments();
        }

        private void InitAdapterIfNeeded()
        {
            if (Count == 0 || SelectedTabIndex < 0)
            {
                return;
            }

            // The adapter is assigned only if the pager has none, so it never replaces an adapter
            // that is already set.
            _decoratedViewPager.Adapter ??= this;

            if (_decoratedViewPager.CurrentItem != SelectedTabIndex)
            {
                // Passing false jumps straight to the selected page without a smooth scroll.
                _decoratedViewPager.SetCurrentItem(SelectedTabIndex, false);
            }
        }

        private void SubscribeToTabViewModels()
        {
            if (TabViewModels is null)
            {
                return;
            }

            TabViewModels.CollectionChanged += OnCollectionChanged;

            // Only the items present now are subscribed. Items added later get no PropertyChanged
            // handler until TabViewModels is reassigned.
            foreach (var viewModel in TabViewModels)
            {
                viewModel.PropertyChanged += OnPropertyChanged;
            }
        }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // An empty property name means all properties may have changed, so titles are
            // refreshed then as well.
            if (e.PropertyName == nameof(ITabViewModel.Title) || e.PropertyName == string.Empty)
            {
                UpdateFragments();
            }
        }

        private void UpdateFragments()
        {
            RecreateFragmentCacheIfNeeded();
            TabsChanged?.Invoke(this, System.EventArgs.Empty);
        }

        public event System.EventHandler SelectedTabChanged;
        
        public event System.EventHandler TabsChanged;

        public override void RestoreState(IParcelable state, ClassLoader loader)
        {
            base.RestoreState(state, loader);

            // After the base class restores its state, the selected tab's fragment is marked for
            // immediate inflation.
            SetInflatePriorityInstantForSelectedTab();
        }

        private void SetInflatePriorityInstantForSelectedTab()
        {
            if (SelectedTabIndex < 0)
            {
                return;
            }

            if (SelectedTabFragment is null)
            {
                return;
            }

            SetInflatePriorityInstant(SelectedTabFragment);
        }

        private static void SetInflatePriorityInstant(Fragment fragment)
        {
            if (fragment is IInflatePriorityProvider provider)
            {
                provider.InflatePriority = InflatePriority.Immediate;
            }
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            if (TabViewModels is null)
            {
                return null;
            }

            // The pager asks for titles by position, and each one is read from the tab's Title at
            // call time.
            return new Java.Lang.String(TabViewModels.ElementAt(position).Title);
        }

        public override long GetItemId(int position)
        {
            // The ID is the tab view model's hash code, so fragments are tied to tabs rather than
            // to positions and follow a tab when it moves.
            return TabViewModels.NotNull().ElementAt(position).GetHashCode();
        }

        public override Fragment GetItem(int position)
        {
            // A cached fragment is reused. Otherwise a new one is created and stored under its tab
            // view model.
            var cachedFragment = GetFragmentFromCache(position);
            if (cachedFragment != null)
            {
                return cachedFragment;
            }

            var viewModel = TabViewModels.NotNull().ElementAt(position);
            var fragment = CreateFragment(position, viewModel);

            _fragmentByTabViewModelCache[viewModel] = fragment;
            
            return fragment;
        }

        public override int GetItemPosition(Object fragmentObj)
        {
            var fragment = fragmentObj as Fragment;
            
            // Fragments missing from the cache, such as those of removed tabs, return PositionNone
            // so the pager drops them after NotifyDataSetChanged.
            if (!_fragmentByTabViewModelCache.ContainsValue(fragment))
            {
                return PositionNone;
            }

            var viewModel = _fragmentByTabViewModelCache.Keys.Single(key => _fragmentByTabViewModelCache[key] == fragment);
            
            // A kept fragment reports its tab's current index, so a tab moved from index 2 to 0
            // reports 0.
            return TabViewModels?.IndexOf(viewModel) ?? PositionNone;
        }

        [CanBeNull]
        private Fragment GetFragmentFromCache(int position)
        {
            ITabViewModel viewModel = TabViewModels?.ElementAt(position);

            if (viewModel is null)
            {
                return null;
            }

            return _fragmentByTabViewModelCache.TryGetValue(viewModel, out var fragment)
                ? fragment
                : null;
        }

        private Fragment CreateFragment(int position, ITabViewModel viewModel)
        {
            // The pager's Context is cast to MainActivity, so this adapter only works inside that
            // activity.
            var fragmentActivator = new MainActivityFragmentActivator((MainActivity) _decoratedViewPager.Context,
                Application.Resolver.Instance.Resolve<IDataContextBundleService>());

            var fragment = fragmentActivator.Create(viewModel);

            // A fragment created for the currently selected tab is inflated immediately.
            if (SelectedTabIndex == position)
            {
                SetInflatePriorityInstant(fragment);
            }

            return fragment;
        }

        private void RecreateFragmentCacheIfNeeded()
        {
            if (TabViewModels is null)
            {
                // With no collection, every cached fragment is dropped and the pager is told to
                // refresh.
                _fragmentByTabViewModelCache.Clear();
                NotifyDataSetChanged();
                return;
            }

            // The cache is rebuilt in collection order from a copy. For example, with A and B
            // cached and the collection now B and C, B keeps its fragment, C maps to null and A's
            // fragment is dropped.
            var oldCache = _fragmentByTabViewModelCache.CopyDictionary();
            _fragmentByTabViewModelCache.Clear();

            foreach (ITabViewModel tabViewModel in TabViewModels)
            {
                _fragmentByTabViewModelCache.Add(tabViewModel, oldCache.TryGetValue(tabViewModel, out Fragment fragment) ? fragment : null);
            }

            NotifyDataSetChanged();
        }
    }
}
