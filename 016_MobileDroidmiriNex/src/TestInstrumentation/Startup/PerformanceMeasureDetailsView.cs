/*
 * Shows one performance measure in a full-screen fragment: its kind, level, elapsed time, thread,
 * own time, backtrace and a list of inner measures. CreateBindings connects each value text view
 * to the view model, and Localize fills the matching title views with fixed labels. The
 * inner-measures list, its title and the inner-measures time row are shown or hidden together by
 * the one HasInnerMeasures flag. Every view is found by resource id in the layout named by
 * LayoutId.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.ViewModels.TestTools.StartupPerformance;
using MvvmCross.Binding.Droid.Views;
using AndroidX.AppCompat.Widget;
using Mobile.Droid.miriNex.Extensions;
using Android.Widget;

using System.Linq.Expressions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Converters;
using Core.Container;
using BindingSetExtensions = Mobile.Droid.miriNex.Extensions.BindingSetExtensions;

using Mobile.Droid.miriNex.Views;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.TestInstrumentation.Startup
{
    public class PerformanceMeasureDetailsView : BaseFullScreenFragment<IPerformanceMeasureDetailsViewModel>
    {
        /// <summary>
        /// Layout inflated for this fragment. Every resource id looked up by the properties below
        /// has to exist in it.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_performance_measure_details;

        /// <summary>
        /// These properties are expression-bodied, so each read calls FindViewById again instead of
        /// caching the view. Title views get their text in Localize, and value views get theirs
        /// through bindings.
        /// </summary>
        private TextView LevelTitleTextView => FindViewById<TextView>(Resource.Id.levelTitle);
        private TextView LevelValueTextView => FindViewById<TextView>(Resource.Id.levelValue);
        private TextView KindTitleTextView => FindViewById<TextView>(Resource.Id.kindTitle);
        private TextView KindValueTextView => FindViewById<TextView>(Resource.Id.kindValue);
        private TextView ElapsedTimeTitleTextView => FindViewById<TextView>(Resource.Id.elapsedTimeTitle);
        private TextView ElapsedTimeValueTextView => FindViewById<TextView>(Resource.Id.elapsedTimeValue);
        private TextView BacktraceTitleTextView => FindViewById<TextView>(Resource.Id.backtraceTitle);
        private TextView BackTraceValueTextView => FindViewById<TextView>(Resource.Id.backtraceValue);
        private TextView ThreadTitleTextView => FindViewById<TextView>(Resource.Id.threadTitle);
        private TextView ThreadValueTextView => FindViewById<TextView>(Resource.Id.threadValue);
        private TextView OwnTimeTitleTextView => FindViewById<TextView>(Resource.Id.ownTimeTitle);
        private TextView OwnTimeValueTextView => FindViewById<TextView>(Resource.Id.ownTimeValue);
        private TextView InnerMeasuresTimeTitleTextView => FindViewById<TextView>(Resource.Id.innerMeasuresTimeTitleTextView);
        private TextView InnerMeasuresTimeValueTextView => FindViewById<TextView>(Resource.Id.innerMeasuresTimeValueTextView);
        private DecoratedRecyclerView InnerMeasuresRecyclerView => FindViewById<DecoratedRecyclerView>(Resource.Id.recyclerView);
        private TextView InnerMeasuresRecyclerTitleTextView => FindViewById<TextView>(Resource.Id.recyclerViewTitle);

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<IPerformanceMeasureDetailsViewModel>, IPerformanceMeasureDetailsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The holder creator is registered before the items source binding is added below.
            // That way each inner measure row bound from InnerMeasureViewModels is built as a
            // PerformanceMeasureViewHolder.
            InnerMeasuresRecyclerView.SetViewHolderCreator((itemView, context) => new PerformanceMeasureViewHolder(itemView, context));

            // Kind, level, total elapsed time and thread are read from the nested
            // MeasureViewModel, while own time, inner measures time and backtrace come from the
            // details view model itself. Four visibility bindings share HasInnerMeasures. When it
            // is false, the recycler, its title and both inner-measures time views are hidden
            // together.
            bindingSet.BindText(KindValueTextView, model => model.MeasureViewModel.Kind)
                .BindText(LevelValueTextView, model => model.MeasureViewModel.LevelWithChildren)
                .BindText(ElapsedTimeValueTextView, model => model.MeasureViewModel.TotalElapsedTimeFormatted)
                .BindText(ThreadValueTextView, model => model.MeasureViewModel.Thread)
                .BindText(OwnTimeValueTextView, model => model.OwnTimeFormatted)
                .BindText(InnerMeasuresTimeValueTextView, model => model.InnerMeasuresTimeFormatted)
                .BindVisibility(InnerMeasuresRecyclerView, model => model.HasInnerMeasures)
                .BindVisibility(InnerMeasuresRecyclerTitleTextView, model => model.HasInnerMeasures)
                .BindText(BackTraceValueTextView, model => model.Backtrace)
                .BindItemsSource(InnerMeasuresRecyclerView, vm => vm.InnerMeasureViewModels)
                .BindVisibility(InnerMeasuresTimeTitleTextView, model => model.HasInnerMeasures)
                .BindVisibility(InnerMeasuresTimeValueTextView, model => model.HasInnerMeasures);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);
            
            // Titles are string literals, not entries from a localized strings resource, so they
            // stay the same whatever the device language is.
            ElapsedTimeTitleTextView.Text = "Elapsed";
            LevelTitleTextView.Text = "Level";
            KindTitleTextView.Text = "Kind";
            ThreadTitleTextView.Text = "Thread";
            OwnTimeTitleTextView.Text = "Own Time";
            InnerMeasuresTimeTitleTextView.Text = "Inner Measures Time";
            BacktraceTitleTextView.Text = "Backtrace";
            InnerMeasuresRecyclerTitleTextView.Text = "Inner Measures";
        }
    }
}
