/*
 * Shows one row of the memory traffic report: a stack trace with its allocated, collected and
 * remaining counts. CreateBindings ties the title and the three count views to the row's view
 * model, and Localize fills the three caption views with fixed English text. Each view is found by
 * resource id through FindViewById every time its property is read, so the holder keeps no view
 * references of its own.
 */
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.TestTools.MemoryTraffic;

namespace Mobile.Droid.miriNex.TestInstrumentation.MemoryTrafficReport
{
    public class MemoryTrafficAllocationByStackTraceViewHolder : BaseRecyclerViewHolder<IMemoryTrafficAllocationByStackTraceViewModel>
    {
        public MemoryTrafficAllocationByStackTraceViewHolder(View itemView, MvvmCross.Binding.Droid.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
        }

        /// <summary>
        /// Calls base first so the base bindings go on the same set, then chains four text
        /// bindings. The three counts pass through the shared StringFormatConverter with a bare
        /// "{0}" pattern, while the stack trace binds as it is.
        /// </summary>
        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseRecyclerViewHolder<IMemoryTrafficAllocationByStackTraceViewModel>, IMemoryTrafficAllocationByStackTraceViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            bindingSet.BindText(TitleTextView, vm => vm.StackTrace)
                .BindText(AllocatedCountTextView, vm => vm.TotalAllocations, StringFormatConverter.Instance, "{0}")
                .BindText(CollectedCountTextView, vm => vm.TotalCollections, StringFormatConverter.Instance, "{0}")
                .BindText(RemainingCountTextView, vm => vm.Remaining, StringFormatConverter.Instance, "{0}");
        }

        /// <summary>
        /// The caption views are separate from the count views, so these fixed strings never
        /// overwrite bound values.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            AllocatedTextView.Text = "Allocated:";
            CollectedTextView.Text = "Collected:";
            RemainingTextView.Text = "Remaining:";
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationByStackTraceTemplate_TitleTextView);

        private TextView AllocatedTextView => FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationByStackTraceTemplate_AllocatedTextView);

        private TextView AllocatedCountTextView => FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationByStackTraceTemplate_AllocatedCountTextView);

        private TextView CollectedTextView => FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationByStackTraceTemplate_CollectedTextView);

        private TextView CollectedCountTextView => FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationByStackTraceTemplate_CollectedCountTextView);

        private TextView RemainingTextView => FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationByStackTraceTemplate_RemainingTextView);

        private TextView RemainingCountTextView => FindViewById<TextView>(Resource.Id.MemoryTrafficReportTestToolAllocationByStackTraceTemplate_RemainingCountTextView);
    }
}
