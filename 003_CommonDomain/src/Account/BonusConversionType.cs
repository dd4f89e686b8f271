/*
 * Lists the units a bonus conversion can be counted in: USD volume or lots.
 */
namespace Common.Domain.Account
{
public enum BonusConversionType

{
    UsdVolume,
    Lots
}
}
