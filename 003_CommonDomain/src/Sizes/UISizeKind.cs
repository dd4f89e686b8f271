/*
 * UI size kinds; unlike the domain kinds, Unit and Lot are separate members.
 */
namespace Common.Domain.Sizes
{
    public enum UISizeKind
    {
        Unit,
        Lot,
        Stake,
        FakeStake
    }
}
