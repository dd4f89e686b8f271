/*
 * Trade-frequency answers ordered from most to fewest, with NotSpecified last as value 4.
 */
using Common.Domain.ProfileManagement.EnumWrappers;

namespace Common.Domain.ProfileManagement.Enums
{
    public enum AmountOfTrades
    {
        MoreThan40Times,
        From20To30Times,
        UpTo20Times,
        Never,
        NotSpecified
    }
}
