/*
 * Android view base that logs attach, detach and dispose with the runtime type name, then forwards
 * each call to ViewWithMemoryTracking. Its constructors mirror the standard Android View set, plus
 * the (IntPtr, JniHandleOwnership) form used when wrapping an existing Java object.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Views.Controls;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Droid.miriNex.Views.Chart;

public class ViewWithLogs : ViewWithMemoryTracking
{
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ViewWithLogs");

    protected ViewWithLogs(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public ViewWithLogs(Context context) : base(context)
    {
    }

    public ViewWithLogs(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public ViewWithLogs(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
    }

    public ViewWithLogs(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs,
        defStyleAttr, defStyleRes)
    {
    }

    protected override void OnAttachedToWindow()
    {
        // Logged before the base call, so the message appears even if the base handler throws.
        _logger.Info($"{GetType()} has been attached to window");
        base.OnAttachedToWindow();
    }

    protected override void OnDetachedFromWindow()
    {
        _logger.Info($"{GetType()} has been detached from window");
        base.OnDetachedFromWindow();
    }

    protected override void Dispose(bool disposing)
    {
        // Following the .NET dispose pattern, the flag is true for an explicit Dispose and false
        // when called from a finalizer.
        _logger.Info($"{GetType()} has been disposed with flag={disposing}");
        base.Dispose(disposing);
    }
}
