/*
 * Test-tool command that switches on memory measurement through the shared configuration provider
 * and announces it once per command instance. Every execution sets the flag again, but only the
 * first one shows a toast.
 */
using Common.Domain.MemoryProfiling;
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services;

namespace Mobile.ViewModels.TestTools.Memory
{
    [Export(InstanceKind.PerDependency, typeof(IMarkMemoryMeasurementEnableCommand))]
    public class MarkMemoryMeasurementEnableCommand : MobileCommandBase, IMarkMemoryMeasurementEnableCommand
    {
        private readonly IToastService _toastService;
        /// <summary>
        /// Set after the first toast; further executions of this instance still enable measurement
        /// but stay silent.
        /// </summary>
        private bool _isToastShown;

        public MarkMemoryMeasurementEnableCommand(
            IToastService toastService)
            : base(true)
        {
            _toastService = toastService;
        }

        #region MobileCommandBase impl

        protected override void ExecuteForMainThread()
        {
            MemoryMeasurementConfigurationProvider.Instance.IsEnabled = true;
            
            if (!_isToastShown)
            {
                _toastService.ShowSingleToastIfTestToolsEnabled("Memory measurement has been enabled.");
                _isToastShown = true;
            }
        }
        
        #endregion
    }
}
