/*
 * Starts a feature through a single parameterless Start call.
 */
namespace Mobile.Infrastructure.Features
{
    public interface IFeatureBootstrapper
    {
        void Start();
    }
}
