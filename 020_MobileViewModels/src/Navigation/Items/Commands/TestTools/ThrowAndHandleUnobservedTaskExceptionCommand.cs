/*
 * Starts a task that faults with UnobservedTaskExceptionToBeHandled. Only when that task has
 * faulted, it runs a garbage collection on the main-thread scheduler.
 */
using Mobile.ViewModels.Commands;
using Core.Container.Attributes;
using System.Threading.Tasks;
using Mobile.ViewModels.TestTools.GC;
using Mobile.ViewModels.Exceptions;
using Core.Framework.Extension.Tasks;
using System.Threading;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    /// <summary>
    /// Single (the menu creates it in the main container), so repeated menu builds reuse this
    /// command.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IThrowAndHandleUnobservedTaskExceptionCommand))]
    public class ThrowAndHandleUnobservedTaskExceptionCommand : MobileCommandBase, IThrowAndHandleUnobservedTaskExceptionCommand
    {
        private readonly ICollectGarbageTestToolService _collectGarbageTestToolService;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public ThrowAndHandleUnobservedTaskExceptionCommand(
            ICollectGarbageTestToolService collectGarbageTestToolService, 
            ITaskSchedulersProvider taskSchedulersProvider)
        {
            _collectGarbageTestToolService = collectGarbageTestToolService;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        protected override void ExecuteForMainThread()
        {
            // Neither task is kept or awaited, so the command returns at once.
            Task.Factory.StartNew(() =>
            {
                throw new UnobservedTaskExceptionToBeHandled();
            }).ContinueWith(t => 
            {
                // The continuation never reads t.Exception, so the fault stays unobserved.
                // Collecting garbage lets the runtime finalize the dropped task and report the
                // fault through TaskScheduler.UnobservedTaskException.
                return _collectGarbageTestToolService.CollectGarbageAsync();
            }, CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, _taskSchedulersProvider.MainThread);
        }
    }
}
