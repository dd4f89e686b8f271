/*
 * Failure reasons for a settings promise: a timeout or a DynamicLeverageObtainingError.
 */
namespace Mobile.AlgoModel.SymbolsApi
{
	public enum BigSymbolSettingsDataPromiseError
	{
		Timeout,
		DynamicLeverageObtainingError
	}
}
