/*
 * A base fragment for full-screen tabbed screens. After the layout is created it gives the pager
 * an adapter on the child fragment manager and subscribes to the pager's tab-list and selection
 * events. Tab-list changes rebuild the tab strip; selection changes reach the overridable hook.
 * Prebind pushes the view model's ribbon, tabs, selected tab and swipe lock straight into the
 * views. CreateBindings then keeps those values in sync. Layout teardown removes both handlers
 * before the base teardown runs.
 */
using Android.OS;
using Android.Views;
using Mobile.ViewModels.Tabs;
using System;

using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;

using MvvmCross.Platform.WeakSubscription;

namespace Mobile.Droid.miriNex.Views
{
    public abstract class BaseFullScreenTabbedFragment<TViewModel> : BaseFullScreenFragment<TViewModel> where TViewModel : class, ITabbedPageViewModel
        {
            protected override int LayoutId => Resource.Layout.main_screen_fragment;
            protected virtual int TabLayoutId => Resource.Id.main_screen_tab_layout;
            protected virtual int RibbonViewId => Resource.Id.main_screen_ribbon;
            protected virtual int DecoratedViewPager => Resource.Id.main_screen_view_pager;
            protected virtual int ProgressBarId => Resource.Id.main_screen_progress_bar;

            /// <summary>
            /// These properties call FindViewById on every access, so each read does a fresh lookup
            /// and can return null if the id is missing from the layout.
            /// </summary>
            private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(ProgressBarId);
            private FluidOnBoardingRibbonView FluidOnBoardingRibbonView => FindViewById<FluidOnBoardingRibbonView>(RibbonViewId);
            private DecoratedTabLayout DecoratedTabLayout => FindViewById<DecoratedTabLayout>(TabLayoutId);
            private DecoratedViewPager ViewPager => FindViewById<DecoratedViewPager>(DecoratedViewPager);

            public override InflatePriority InflatePriority { get; set; } = InflatePriority.Immediate;

            protected override void OnLayoutCreated()
            {
                using (TimeLog.Start(this))
                {
                    base.OnLayoutCreated();

                    // The adapter uses ChildFragmentManager, so the tab pages are nested in this
                    // fragment.
                    ViewPager.CreateAdapter(ChildFragmentManager);
                    ViewPager.OffscreenPageLimit = 100;
                    ViewPager.TabsChanged += OnViewPagerTabsChanged;
                    ViewPager.SelectedTabChanged += OnViewPagerSelectedTabChanged;

                    // This initial call covers tabs that are already on the pager before any
                    // TabsChanged event fires.
                    SetupActivityTabs();
                }
            }

            /// <summary>
            /// The view model's current values are copied straight into the views here, before the
            /// bindings from CreateBindings are in place, and the method reports true.
            /// </summary>
            public override bool Prebind(TViewModel viewModel)
            {
                base.Prebind(viewModel);

                FluidOnBoardingRibbonView.DataContext = viewModel.FluidOnBoardingRibbonViewModel;
                FluidOnBoardingRibbonView.Visibility = viewModel.FluidOnBoardingRibbonViewModel.IsRibbonVisible.ToViewState();

                ViewPager.TabViewModels = viewModel.TabViewModelCollection;
                ViewPager.SelectedTab = viewModel.SelectedTabViewModel;
                ViewPager.IsSwipeLocked = viewModel.IsSwipeLocked;

                return true;
            }

            protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<TViewModel>, TViewModel> bindingSet)
            {
                base.CreateBindings(view, bindingSet);

                var binding = bindingSet.Bind(ViewPager);
                binding.For(viewPager => viewPager.TabViewModels).To(vm => vm.TabViewModelCollection).OneWay();

                binding = bindingSet.Bind(ViewPager);
                // Two-way, so a selection made on the pager is written back to
                // SelectedTabViewModel as well as following it.
                binding.For(viewPager => viewPager.SelectedTab).To(vm => vm.SelectedTabViewModel).TwoWay();

                binding = bindingSet.Bind(ViewPager);
                binding.For(viewPager => viewPager.IsSwipeLocked).To(vm => vm.IsSwipeLocked).OneWay();

                // The progress bar is optional; a layout or a ProgressBarId override may leave it
                // out. It is shown while IsInitialized is false.
                if (ProgressBar != null)
                    bindingSet.BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);

                bindingSet.BindDataContext(FluidOnBoardingRibbonView, model => model.FluidOnBoardingRibbonViewModel);
                bindingSet.BindVisibility(FluidOnBoardingRibbonView, model => model.FluidOnBoardingRibbonViewModel.IsRibbonVisible);
            }

            private void OnViewPagerTabsChanged(object d, EventArgs __) => SetupActivityTabs();

            private void OnViewPagerSelectedTabChanged(object d, EventArgs __) => OnSelectedTabChanged();

            protected virtual void OnSelectedTabChanged()
            {
            }

            /// <summary>
            /// The pager is null-checked and must report tabs, but DecoratedTabLayout is used
            /// without a null check.
            /// </summary>
            private void SetupActivityTabs()
            {
                if (ViewPager != null && ViewPager.HasTabs)
                {
                    DecoratedTabLayout.SetupTabs(ViewPager);
                }
            }

            protected override void OnLayoutDestroy()
            {
                // The pager lookup can fail during teardown, so unsubscribing is guarded; this
                // runs before base.OnLayoutDestroy.
                if (ViewPager != null)
                {
                    ViewPager.SelectedTabChanged -= OnViewPagerSelectedTabChanged;
                    ViewPager.TabsChanged -= OnViewPagerTabsChanged;
                }

                base.OnLayoutDestroy();
            }

            /// <summary>
            /// Gone hides the tab strip and also frees its layout space.
            /// </summary>
            protected void HideTabs() => DecoratedTabLayout.Visibility = ViewStates.Gone;
        }
    }
