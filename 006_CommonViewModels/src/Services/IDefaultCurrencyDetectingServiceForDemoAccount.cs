namespace Common.ViewModels.Services
{
	/// <summary>
	/// Detects the default deposit currency for a new demo account.
	/// </summary>
	public interface IDefaultCurrencyDetectingServiceForDemoAccount : IDefaultCurrencyDetectingService
	{
	}
}
