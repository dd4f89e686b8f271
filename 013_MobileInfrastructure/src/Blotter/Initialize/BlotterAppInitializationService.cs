/*
 * Starts the blotter by asking the shared item controller to load its first page of items when
 * Initialize is called; the class keeps no other state.
 */
using Core.Container.Attributes;
using Mobile.Infrastructure.Blotter.Items;
using Mobile.Infrastructure.Blotter.Services;
using Mobile.ViewModels.Blotter;

namespace Mobile.Infrastructure.Blotter.Initialize
{
    [Export(InstanceKind.Single, "Blotter", typeof(IBlotterAppInitializationService))]
    public class BlotterAppInitializationService : IBlotterAppInitializationService
    {
        private readonly IBlotterItemController _blotterItemController;

        public BlotterAppInitializationService(IBlotterItemController blotterItemController)
        {
            _blotterItemController = blotterItemController;
        }

        public void Initialize()
        {
            _blotterItemController.Initialize();
        }
    }
}
