namespace Common.ViewModels.Services
{
	/// <summary>
	/// Detects the default deposit currency for a new live account.
	/// </summary>
	public interface IDefaultCurrencyDetectingServiceForLiveAccount : IDefaultCurrencyDetectingService
	{
	}
}
