/*
 * Hedged or netted positions; Hedged is explicitly 0, so it is the default.
 */
namespace Common.Domain.Account
{
    public enum PositionType
    {
        Hedged = 0,
        Netted = 1
    }
}
