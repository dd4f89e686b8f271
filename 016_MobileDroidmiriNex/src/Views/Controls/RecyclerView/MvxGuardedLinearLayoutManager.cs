/*
 * A LinearLayoutManager that catches Java IndexOutOfBoundsException thrown while laying out
 * children. It logs the exception message at info level instead of crashing. That layout pass is
 * abandoned, and any other exception still propagates.
 */
using System;
using Android.Content;
using Android.Runtime;
using AndroidX.RecyclerView.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
    public class MvxGuardedLinearLayoutManager : LinearLayoutManager
    {
        public MvxGuardedLinearLayoutManager(Context context)
                : base(context)
        {
        }

        protected MvxGuardedLinearLayoutManager(IntPtr ptr, JniHandleOwnership transfer)
                : base(ptr, transfer)
        {
        }

        public override void OnLayoutChildren(global::AndroidX.RecyclerView.Widget.RecyclerView.Recycler recycler, global::AndroidX.RecyclerView.Widget.RecyclerView.State state)
        {
            try
            {
                base.OnLayoutChildren(recycler, state);
            }
            catch (Java.Lang.IndexOutOfBoundsException e)
            {
                _logger.Info("Workaround of issue - https://code.google.com/p/android/issues/detail?id=77846#c1 - IndexOutOfBoundsException " + e.Message);
            }
        }

        /// <summary>
        /// A static logger shared by all instances and named after the class.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MvxGuardedLinearLayoutManager");
    }
}
