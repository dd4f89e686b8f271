/*
 * Test-tool command that forces a garbage collection, then records a memory mark through
 * MemoryMonitorService and shows a toast. The mark is taken only after the awaited collection
 * finishes, so objects that can be collected are gone before the baseline is stored.
 */
using Common.Domain.MemoryProfiling;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.ViewModels.TestTools.Memory
{
    [Export(InstanceKind.PerDependency, typeof(IMarkMemoryCommand))]
    public class MarkMemoryCommand : MobileCommandBase, IMarkMemoryCommand
    {
        #region Fields

        private readonly ICollectGarbageTestToolService _collectGarbageTestToolService;
        private readonly IToastService _toastService;

        #endregion

        #region Constructor

        public MarkMemoryCommand(
            ICollectGarbageTestToolService collectGarbageTestToolService,
            IToastService toastService)
            : base(true)
        {
            _collectGarbageTestToolService = collectGarbageTestToolService;
            _toastService = toastService;
        }

        #endregion

        #region MobileCommandBase impl

        /// <summary>
        /// Being async void, the command's caller does not wait for the collection, the mark or the
        /// toast; those run after CollectGarbageAsync completes.
        /// </summary>
        protected override async void ExecuteForMainThread()
        {
            await _collectGarbageTestToolService.CollectGarbageAsync();
            MemoryMonitorService.MarkMemory();

            _toastService.ShowSingleToastIfTestToolsEnabled("Memory has been marked");
        }

        #endregion
    }
}
