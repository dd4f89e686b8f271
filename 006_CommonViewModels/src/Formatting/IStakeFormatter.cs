/*
 * Formats a stake amount, optionally followed by the deposit asset name.
 */
namespace Common.ViewModels.Formatting
{
    public interface IStakeFormatter
    {
        string Format(decimal stake, string depositAssetDisplayName, bool includeAssetName);
    }
}
