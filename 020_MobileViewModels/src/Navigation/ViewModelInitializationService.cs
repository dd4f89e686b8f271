/*
 * Single shared service that hands a navigation parameter to a view model. Initializable view
 * models get the parameter through InitializeAsync. Others are expected to receive null, and a
 * non-null parameter is logged and reported to the dev-fail service. Reinitialization goes through
 * the same path, but only when the view model allows a second initialization.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.ViewModels.Navigation
{
    [Export(InstanceKind.Single, typeof(IViewModelInitializationService))]
    public class ViewModelInitializationService : IViewModelInitializationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ViewModelInitializationService");

        private readonly IDevFailService _devFailService;


        public ViewModelInitializationService(IDevFailService devFailService)
        {
            _devFailService = devFailService;
        }


        public void Initialize(INavigatableViewModel viewModel, object parameter)
        {
            if (viewModel is IInitializableViewModel initializableViewModel)
            {
                // Called without await, so Initialize returns without waiting for initialization
                // to finish.
                initializableViewModel.InitializeAsync(parameter);
            }
            else if (parameter != null)
            {
                _logger.Warn($"View model is: {viewModel}. Parameter value is: {parameter}");
                _devFailService.FailIfNeeded($"View model does not implement IInitializableViewModel, but parameter is not null");
            }
        }


        public bool ReinitializeIfPossible(INavigatableViewModel viewModel, object parameter)
        {
            if (viewModel is IInitializableViewModel initializableViewModel &&
                initializableViewModel.IsSecondInitializationAllowed)
            {
                // Returns true as soon as Initialize is called, without waiting for the
                // asynchronous initialization.
                Initialize(viewModel, parameter);
                return true;
            }

            return false;
        }
    }
}
