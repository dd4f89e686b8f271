using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Blotter.Bootstrapper
{
	/// <summary>
	/// Starts the Blotter feature's services.
	/// </summary>
	public interface IBlotterFeatureBootstrapper : IFeatureBootstrapper
	{
	}
}
