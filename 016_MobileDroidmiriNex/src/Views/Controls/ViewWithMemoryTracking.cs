/*
 * A view base class that reports its instances to MemoryMonitorService. Every constructor,
 * including the one that wraps an existing Java object, calls Add with the new instance, and the
 * finalizer calls Remove.
 */
using Android.Content;
using Android.Util;
using Common.Domain.MemoryProfiling;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class ViewWithMemoryTracking : Android.Views.View
    {
        protected ViewWithMemoryTracking(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            MemoryMonitorService.Add(this);
        }

        public ViewWithMemoryTracking(Context context) : base(context)
        {
            MemoryMonitorService.Add(this);
        }

        public ViewWithMemoryTracking(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            MemoryMonitorService.Add(this);
        }

        public ViewWithMemoryTracking(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            MemoryMonitorService.Add(this);
        }

        public ViewWithMemoryTracking(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
        {
            MemoryMonitorService.Add(this);
        }

        /// <summary>
        /// Runs when the .NET garbage collector finalizes the managed wrapper, not when the view
        /// leaves the window. Remove is called without passing the instance.
        /// </summary>
        ~ViewWithMemoryTracking() //finalizer
        {
            MemoryMonitorService.Remove();
        }
    }
}
