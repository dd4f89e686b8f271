/*
 * Exposes the strategy provider's name and whether its details mark it as live or demo.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderTitleViewModel))]
    public class StrategyProviderTitleViewModel : ViewModel, IStrategyProviderTitleViewModel
    {
        private readonly IStrategyProvider _strategyProvider;

        public StrategyProviderTitleViewModel(IStrategyProvider strategyProvider)
        {
            _strategyProvider = strategyProvider;
        }

        /// <summary>
        /// While Details is null, IsDemo and IsLive are both false. Otherwise exactly one of them
        /// is true.
        /// </summary>
        public bool IsDemo => _strategyProvider.Details != null && !_strategyProvider.Details.IsLive;

        public bool IsLive => _strategyProvider.Details != null && _strategyProvider.Details.IsLive;

        public string Title => _strategyProvider.Name;
    }
}
