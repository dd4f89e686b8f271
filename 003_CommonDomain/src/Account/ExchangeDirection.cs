/*
 * Names the two directions of an exchange, measured against the deposit asset.
 */
namespace Common.Domain.Account
{
public enum ExchangeDirection

{
    ToDepositAssetFrom,
    FromDepositAssetTo
}
}
