/*
 * Trading objectives with explicit values 1 to 5; zero matches no member.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum Objective
    {
        Speculative = 1,
        Hedging = 2,
        RiskManagement = 3,
        Diversification = 4,
        Investment = 5
    }
}
