/*
 * Recycler view that uses a logging adapter when the static LogInflate switch is on, and otherwise
 * the standard decorated adapter with the same header and footer ids.
 */
using System.Runtime;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Common.Domain.Extensions;
using Java.Interop;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.LoggingRecyclerView")]
    public class LoggingRecyclerView : DecoratedRecyclerView
    {
        private static readonly bool LogInflate;


        public LoggingRecyclerView(
            Context context,
            IAttributeSet attributeSet
        ) : base(context, attributeSet)
        {
        }

        protected override DecoratedRecyclerViewAdapter CreateAdapter(
            Context context,
            int headerId,
            int footerId)
        {
            // Uses the base adapter unless LogInflate is true.
            if (!LogInflate)
                return base.CreateAdapter(context, headerId, footerId);

            return new LoggingRecyclerViewAdapter(context, headerId, footerId);
        }
    }
}
