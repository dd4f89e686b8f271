/*
 * One loaded feature, shown as four strings: requested type, feature key, customer type and
 * customer feature key.
 */
namespace Mobile.ViewModels.TestTools.Features
{
    public interface ILoadedFeatureViewModel
    {
        string FirstRequestedType { get; }
        string FeatureKey { get; }
        string CustomerType { get; }
        string CustomerFeatureKey { get; }
    }
}
