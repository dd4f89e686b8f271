/*
 * Formats a stake amount in the deposit asset, using the helper's currency format string, and can
 * append the translated asset name.
 */
using Common.Domain;
using Core.Container.Attributes;
using Mobile.LocalizedStrings.Symbols;

namespace Common.ViewModels.Formatting;

[Export(InstanceKind.Single, typeof(IStakeFormatter))]
public class StakeFormatter : IStakeFormatter
{
    public string Format(decimal stake, string depositAssetDisplayName, bool includeAssetName)
    {
        return FormatStake(stake, depositAssetDisplayName, includeAssetName);
    }

    private static string FormatStake(decimal stake, string depositAssetDisplayName, bool includeAssetName)
    {
        //do not send culture info, this is the only way to preserve correct space sign
        var stakeString = string.Format(
            MoneyFormatHelper.GetMoneyWithCurrencyFormatString(depositAssetDisplayName), stake);

        // Appends a space and the translated name, then trims both ends, so an empty translation
        // leaves no stray space.
        return
            includeAssetName
                ? (stakeString + " " + SymbolNameTranslator.Translate(depositAssetDisplayName)).Trim()
                : stakeString;
    }
}
