/*
 * Lists transaction kinds with explicit values, so their numbers stay fixed.
 */
namespace Common.Domain.Trade
{
    public enum TransactionType
    {
        Deposit = 0,
        Withdraw = 1,
        ClosePosition = 2,
        Neither = 3
    }
}
