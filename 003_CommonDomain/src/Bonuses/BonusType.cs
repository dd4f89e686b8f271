/*
 * Bonus direction; Deposit is implicitly 0 and so the default.
 */
namespace Common.Domain.Bonuses
{
    public enum BonusType
    {
        Deposit,
        Withdrawal
    }
}
