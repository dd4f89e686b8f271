/*
 * Adapter that gives ViewPager2 one ChartTutorialSlide fragment per position and keeps the
 * selected slide in step in both directions. Setting Items refreshes the pager. Setting
 * SelectedChartTutorialSlideViewModel scrolls the pager to that slide's index. A page-change
 * callback, registered when ViewPager2 is assigned, stores the slide at the new position and
 * raises the change event. The callback writes the backing field directly, so a swipe does not
 * trigger the setter's scroll again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;
using AndroidX.ViewPager2.Adapter;
using AndroidX.ViewPager2.Widget;
using Common.Domain.MemoryProfiling;
using JetBrains.Annotations;
using MvvmCross.Binding.ExtensionMethods;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Collections;
using Mobile.ViewModels.Tabs;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ChartTutorialFragmentStateAdapter : FragmentStateAdapter
    {
        private IUIThreadCollection<ITabViewModel> _items;

        private ITabViewModel _selectedChartTutorialSlideViewModel;

        private ViewPager2 _viewPager2;

        [UsedImplicitly]
        public event EventHandler SelectedChartTutorialSlideViewModelChanged;

        public ChartTutorialFragmentStateAdapter(AndroidX.Fragment.App.Fragment fragment) : base(fragment)
        {
        }

        /// <summary>
        /// The count comes from the factory's TotalItemsCount, not from the collection size. It is
        /// 0 while Items is null, so the pager shows no pages until the list is bound.
        /// </summary>
        public override int ItemCount => Items != null ? ChartTutorialSlideViewModelListFactory.TotalItemsCount : 0;

        [UsedImplicitly]
        public IUIThreadCollection<ITabViewModel> Items
        {
            get => _items;
            set
            {
                _items = value;
                NotifyDataSetChanged();
            }
        }

        [UsedImplicitly]
        public ITabViewModel SelectedChartTutorialSlideViewModel
        {
            get => _selectedChartTutorialSlideViewModel;
            set
            {
                _selectedChartTutorialSlideViewModel = value;
                // IndexOf gives -1 for a slide that is not in Items; in that case the field is
                // still updated but the pager does not move.
                var index = Items.IndexOf(value);

                if (index != -1)
                {
                    // This scrolls smoothly to the page. Before a pager is assigned, only the
                    // field changes.
                    ViewPager2?.SetCurrentItem(index, true);
                }
            }
        }

        public ViewPager2 ViewPager2
        {
            get => _viewPager2;
            set 
            {
                _viewPager2 = value;
                _viewPager2?.RegisterOnPageChangeCallback(new Callback(position =>
                {
                    if (ViewPager2 != null)
                    {
                        // ElementAtOrDefault yields null for a position past the end of Items or
                        // when Items is null.
                        _selectedChartTutorialSlideViewModel = Items?.ElementAtOrDefault(position);
                        SelectedChartTutorialSlideViewModelChanged?.Invoke(this, null);
                    }
                }));
            }
        }

        public override AndroidX.Fragment.App.Fragment CreateFragment(int position)
        {
            // The cast yields null when the item at this position is not an
            // IChartTutorialSlideViewModel, and the slide then has no data context.
            return new ChartTutorialSlide { DataContext = Items?.ElementAt(position) as IChartTutorialSlideViewModel };
        }

        private sealed class Callback : ViewPager2.OnPageChangeCallback
        {
            private readonly Action<int> _action;

            /// <summary>
            /// The parameterless constructor registers the instance with MemoryMonitorService and
            /// leaves _action null, so OnPageSelected then only runs the base method. The finalizer
            /// calls Remove.
            /// </summary>
            [UsedImplicitly]
            public Callback()
            {
                MemoryMonitorService.Add(this);
            }

            public Callback(Action<int> action)
            {
                _action = action;
            }

            ~Callback()
            {
                MemoryMonitorService.Remove();
            }

            public override void OnPageSelected(int position)
            {
                base.OnPageSelected(position);
                _action?.Invoke(position);
            }
        }
    }
}
