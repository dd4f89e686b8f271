/*
 * A dialog that pages through chart tutorial slides in a ViewPager2, with a tab strip as a
 * position indicator. OnAttach creates the adapter, which is the binding target for the slide list
 * and the selected slide. OnLayoutCreated then gives the adapter to the pager and links the tab
 * strip to the pager. The previous, skip-or-done and next-or-done buttons are bound to commands on
 * the nested tutorial view model, and two of them also have their visibility bound.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.ViewPager2.Widget;
using Google.Android.Material.Tabs;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.ViewModels.Chart;
using JetBrains.Annotations;
using Mobile.LocalizedStrings;
using MvvmCross.Binding;

namespace Mobile.Droid.miriNex.Views.Chart
{
    public sealed class ChartTutorialDialogFragment : BaseDialogFragment<IChartTutorialDialogFragmentViewModel>
    {
        /// <summary>
        /// Created in OnAttach rather than by the binding system; CreateBindings and
        /// ConnectAdapterAndViewPager both read it.
        /// </summary>
        [UsedImplicitly]
        public ChartTutorialFragmentStateAdapter Adapter { get; set; }

        private ViewPager2 ViewPager2 => FindViewById<ViewPager2>(Resource.Id.ChartTutorialDialogFragmentViewPager);

        private TabLayout TabLayout => FindViewById<TabLayout>(Resource.Id.ChartTutorialDialogFragmentTabLayout);

        private Android.Widget.Button SkipOrDoneButton => FindViewById<Android.Widget.Button>(Resource.Id.ChartTutorialDialogFragmentSkipOrDoneButton);

        private Android.Widget.Button PreviousButton=> FindViewById<Android.Widget.Button>(Resource.Id.ChartTutorialDialogFragmentPreviousButton);

        private Android.Widget.Button NextOrDoneButton => FindViewById<Android.Widget.Button>(Resource.Id.ChartTutorialDialogFragmentNextOrDoneButton);

        protected override int LayoutId => Resource.Layout.Chart_ChartTutorialDialogFragment;

        protected override void CreateBindings(View view, global::MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseDialogFragment<IChartTutorialDialogFragmentViewModel>, IChartTutorialDialogFragmentViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            // Items flows one way, from the view model to the adapter. The selected slide uses the
            // default mode, so page changes the adapter reports through its
            // SelectedChartTutorialSlideViewModelChanged event can reach the view model.
            bindingSet.BindProperty(Adapter, v => v.Items, vm => vm.ChartTutorialViewModel.Items, null, null, null, MvxBindingMode.OneWay);
            bindingSet.BindProperty(Adapter, v => v.SelectedChartTutorialSlideViewModel, vm => vm.ChartTutorialViewModel.SelectedChartTutorialSlideViewModel);
            // The next-or-done button gets both its command and its label from the view model, so
            // its text can change between Next and Done per slide.
            bindingSet.BindClick(NextOrDoneButton, vm => vm.ChartTutorialViewModel.NextOrDoneCommand).BindText(NextOrDoneButton, vm => vm.ChartTutorialViewModel.NextOrDoneButtonText);
            // A false flag makes the button Invisible rather than Gone, so it keeps its space and
            // the row does not shift.
            bindingSet.BindClick(PreviousButton, vm => vm.ChartTutorialViewModel.PreviousCommand).BindProperty(PreviousButton, v => v.Visibility, vm => vm.ChartTutorialViewModel.IsPreviousButtonVisible, VisibilityConverter.TrueToVisibleFalseToInvisibleConverter);
            bindingSet.BindClick(SkipOrDoneButton, vm => vm.ChartTutorialViewModel.SkipOrDoneCommand).BindProperty(SkipOrDoneButton, v => v.Visibility, vm => vm.ChartTutorialViewModel.IsSkipOrDoneButtonVisible, VisibilityConverter.TrueToVisibleFalseToInvisibleConverter);
        }

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            // A new adapter is built on each attach and bound to this fragment.
            Adapter = new ChartTutorialFragmentStateAdapter(this);
        }

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            ConnectAdapterAndViewPager();
        }

        public override void OnResume()
        {
            base.OnResume();
            this.SetMaxAvailableSize();
        }

        /// <summary>
        /// Does nothing if the pager or tab strip is missing. Otherwise it sets the pager's adapter
        /// and gives the adapter a pager reference, so that selection changes can scroll the pager
        /// and swipes can update the selection.
        /// </summary>
        private void ConnectAdapterAndViewPager()
        {
            if (ViewPager2 == null || TabLayout == null)
            {
                return;
            }
            ViewPager2.Adapter = Adapter;
            if (Adapter != null)
            {
                Adapter.ViewPager2 = ViewPager2;
            }
            // The mediator builds one tab per adapter item, and the strategy turns off clicks on
            // each tab, so the tabs show position only.
            new TabLayoutMediator(TabLayout, ViewPager2, new ChartTutorialTabConfigurationStrategy()).Attach();
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            PreviousButton.Text = MobileStrings.Previous;
            // The skip-or-done label is set once here with no text binding, unlike next-or-done,
            // whose text is bound.
            SkipOrDoneButton.Text = MobileStrings.Skip;
        }
    }
}
