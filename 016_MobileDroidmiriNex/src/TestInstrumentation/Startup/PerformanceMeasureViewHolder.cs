/*
 * Shows one startup performance measurement as a list row: its title, kind, level, formatted
 * elapsed time and thread, plus a button that runs the measure's details command. CreateBindings
 * connects the value views and the button to the view model, and Localize writes fixed English
 * captions into the title views and the button. Each view property looks up its view by resource
 * id on every read instead of holding a reference. The same holder builds the rows of the
 * bootstrap, container, critical, hotspot and UI event tabs.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.TestTools.StartupPerformance;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup
{
    public class PerformanceMeasureViewHolder : BaseRecyclerViewHolder<IPerformanceMeasureViewModel>
    {
        public PerformanceMeasureViewHolder(View itemView, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        private TextView KindTitleTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_KindTitleTextView);

        private TextView KindValueTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_KindValueTextView);

        private TextView LevelTitleTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_LevelTitleTextView);

        private TextView LevelValueTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_LevelValueTextView);

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_TitleTextView);

        private TextView ElapsedTimeTitleTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_ElapsedTimeTitleTextView);

        private TextView ElapsedTimeValueTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_ElapsedTimeValueTextView);

        private TextView ThreadTitleTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_ThreadTitleTextView);

        private TextView ThreadValueTextView => FindViewById<TextView>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_ThreadValueTextView);

        /// <summary>
        /// Read twice while a holder is set up: once for the click binding and once when Localize
        /// sets its caption, and each read is a new lookup.
        /// </summary>
        private Button ShowDetailsButton => FindViewById<Button>(Resource.Id.StartupPerformanceTestToolPerformanceMeasureTemplate_DetailsButton);

        /// <summary>
        /// Level binds to LevelWithChildren and elapsed time to TotalElapsedTimeFormatted, so the
        /// view model already supplies display text and these bindings use no converter, unlike the
        /// memory report row.
        /// </summary>
        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IPerformanceMeasureViewModel>, IPerformanceMeasureViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(TitleTextView, model => model.Title)
                .BindText(KindValueTextView, model => model.Kind)
                .BindText(LevelValueTextView, model => model.LevelWithChildren)
                .BindText(ElapsedTimeValueTextView, model => model.TotalElapsedTimeFormatted)
                .BindText(ThreadValueTextView, model => model.Thread)
                .BindClick(ShowDetailsButton, model => model.ShowDetailsCommand);
        }

        /// <summary>
        /// Only the title views and the button get static text; the value views are left to the
        /// bindings.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            ShowDetailsButton.Text = "Details";
            ElapsedTimeTitleTextView.Text = "Elapsed";
            LevelTitleTextView.Text = "Level";
            KindTitleTextView.Text = "Kind";
            ThreadTitleTextView.Text = "Thread";
        }
    }
}
