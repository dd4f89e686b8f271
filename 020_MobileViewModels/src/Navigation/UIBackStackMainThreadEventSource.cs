/*
 * Main-thread event source for UI back stack changes: the raise method asserts the main thread,
 * logs, and raises AfterUIBackStackChanged.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Navigation
{
    public class UIBackStackMainThreadEventSource : IUIBackStackMainThreadEventSource
    {
        public event Action AfterUIBackStackChanged;

        public void RaiseAfterUIBackStackChanged()
        {
            // Subscribers therefore run on the main thread.
            ThreadAssert.IsMain();
            
            _logger.Info("Raise AfterUIBackStackChanged");

            AfterUIBackStackChanged.Raise();
        }

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UIBackStackMainThreadEventSource));
    }
}
