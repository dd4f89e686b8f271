/*
 * Test-tool command that passes a tap on to ICollectGarbageTestToolService, which does the
 * collection asynchronously; the command adds no logic of its own.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.TestTools.GC;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    [Export(InstanceKind.PerDependency, typeof(ICollectGarbageCommand))]
    public class CollectGarbageCommand : MobileCommandBase, ICollectGarbageCommand
    {
        private readonly ICollectGarbageTestToolService _collectGarbageTestToolService;
        
        public CollectGarbageCommand(ICollectGarbageTestToolService collectGarbageTestToolService)
            : base(true)
        {
            // The service is the command's only state and is supplied per command instance.
            _collectGarbageTestToolService = collectGarbageTestToolService;
        }
        
        protected override async void ExecuteForMainThread()
        {
            await _collectGarbageTestToolService.CollectGarbageAsync();
        }
    }
}
