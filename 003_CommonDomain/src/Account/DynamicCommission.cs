/*
 * Pairs a money amount with a commission value as one immutable entry; TradingAccountInfo keeps
 * these sorted by Money.
 */
namespace Common.Domain.Account
{
public class DynamicCommission
{
    public DynamicCommission(decimal money, decimal commission)
    {
        Money = money;
        Commission = commission;
    }

    public decimal Money { get; }

    public decimal Commission { get; }
}
}
