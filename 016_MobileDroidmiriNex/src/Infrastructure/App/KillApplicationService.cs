/*
 * Terminates the application on request. It asserts it is on the UI thread, finishes the last
 * activity through the finish-activity service, and logs. Then it kills its own process. The log
 * call comes before KillProcess because nothing after killing the current process runs.
 */
using System.Diagnostics.CodeAnalysis;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using JetBrains.Annotations;
using Mobile.Domain.Application;
using Mobile.Droid.ViewModels.Navigation;


namespace Mobile.Droid.miriNex.Infrastructure.App
{
    [UsedImplicitly]
    public class KillApplicationService : IKillApplicationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KillApplicationService");
        private readonly IFinishActivityService _finishActivityService;

        public KillApplicationService(IFinishActivityService finishActivityService)
        {
            _finishActivityService = finishActivityService;
        }

        public void KillApplication()
        {
            ThreadAssert.IsUI();
            _finishActivityService.FinishLastActivity();
            _logger.Info("Application is being killed manually");
            Process.KillProcess(Process.MyPid());
        }
    }
}
