/*
 * Turns one feature report item into display strings, keeping type names rather than the types
 * themselves.
 */
using Core.Container.Attributes;
using Core.Container.Features.Monitor;

namespace Mobile.ViewModels.TestTools.Features
{
    [Export(InstanceKind.PerDependency, typeof(ILoadedFeatureViewModel))]
    public class LoadedFeatureViewModel : ILoadedFeatureViewModel
    {
        public LoadedFeatureViewModel(IFeatureReportItem item)
        {
            FirstRequestedType = item.FirstRequestedType.Name;
            FeatureKey = item.FeatureKey;
            // The customer type is optional; when the item has none, CustomerType is null.
            CustomerType = item.CustomerType?.Name;
            CustomerFeatureKey = item.CustomerFeatureKey;
        }

        public string FirstRequestedType { get; }
        public string FeatureKey { get; }
        public string CustomerType { get; }
        public string CustomerFeatureKey { get; }
    }
}
