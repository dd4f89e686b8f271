/*
 * Recycler adapter that times each item view inflation with one shared stopwatch and logs the
 * running average after each. The count and the stopwatch are static, so the average covers every
 * instance of this adapter in the process.
 */
using Android.Content;
using Android.Views;

using Core.Framework.Extension.Application.Instrumentation.Log;

using System.Diagnostics;


using MvvmCross.Binding.Droid.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls {
    public class LoggingRecyclerViewAdapter : RecyclerView.DecoratedRecyclerViewAdapter {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(LoggingRecyclerViewAdapter));
        private static readonly Stopwatch _inflateStopwatch = new Stopwatch();
        /// <summary>
        /// Integer division of total elapsed milliseconds by the inflation count. For example, 250
        /// ms over 3 inflations logs 83.
        /// </summary>
        private static long AverageInflateTimeMilliseconds => _inflateStopwatch.ElapsedMilliseconds / _inflateCount;
        private static int _inflateCount;

        public LoggingRecyclerViewAdapter(
            Context context,
            int headerId,
            int footerId)
            : base(
                context,
                headerId,
                footerId,
                new EmptyRecyclerViewAdapterEventsListener()) {}

        protected override View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext) {
            checked {
                _inflateCount++;
            }

            // Start and Stop accumulate, so the elapsed time is the sum over all inflations.
            _inflateStopwatch.Start();
            var view = base.InflateViewForHolder(parent, viewType, bindingContext);
            _inflateStopwatch.Stop();

            _logger.Info("==================== Average {0}ms", AverageInflateTimeMilliseconds);

            return view;
        }
    }
}
