/*
 * Checks whether a time zone id string is valid.
 */
namespace Mobile.AlgoModel.PluginSystem
{
	public interface ITimeZoneIdValidator
	{
		bool IsValid(string timeZoneId);
	}
}
