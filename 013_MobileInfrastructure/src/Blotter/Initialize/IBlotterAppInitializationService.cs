namespace Mobile.Infrastructure.Blotter.Initialize
{
	/// <summary>
	/// Initializes the Blotter app's item controller.
	/// </summary>
	public interface IBlotterAppInitializationService
	{
		void Initialize();
	}
}
