/*
 * Extends GestureDetector so that it records its disposal in IsDisposed and logs each disposal,
 * and gives owning code DisposeFromOurCode as its own way to dispose the detector.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Android.Content;
using Android.Views;
namespace Mobile.Droid.miriNex.Bindings {
  public class GestureDetectorForDoubleClickBindingWithLogs : GestureDetector {
    private static readonly ILogger _logger = Core.Framework.Extension.Application.Instrumentation.Log.LoggerFactory.GetClassLogger(nameof(GestureDetectorForDoubleClickBindingWithLogs));

    /// <inheritdoc />
    public GestureDetectorForDoubleClickBindingWithLogs(Context context, IOnGestureListener listener) : base(context,
      listener) {
    }

    public bool IsDisposed { get; private set; }

    protected override void Dispose(bool disposing) {
      _logger.Info($"CTXM-3231 Disposed with flag: ${disposing}");
      IsDisposed = true;
      base.Dispose(disposing);
    }

    /// <summary>
    /// Logs an error when IsDisposed is already true, then logs the call and still goes on to the
    /// base Dispose.
    /// </summary>
    public void DisposeFromOurCode() {
      if (IsDisposed) {
        _logger.Error("CTXM-3231" +
                      "DisposeFromOurCode, but already disposed");
      }
      _logger.Info("CTXM-3231 DisposeFromOurCode");
      base.Dispose();
    }
  }
}
