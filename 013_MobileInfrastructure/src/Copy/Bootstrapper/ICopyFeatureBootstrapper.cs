using Mobile.Infrastructure.Features;

namespace Mobile.Infrastructure.Copy.Bootstrapper
{
	/// <summary>
	/// Starts the Copy feature's services.
	/// </summary>
	public interface ICopyFeatureBootstrapper : IFeatureBootstrapper
	{
	}
}
