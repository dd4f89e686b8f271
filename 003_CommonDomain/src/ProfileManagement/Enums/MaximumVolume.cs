/*
 * Three maximum volume choices valued 0 to 2 in declaration order, with Euro13K last.
 */
namespace Common.Domain.ProfileManagement.Enums
{
    public enum MaximumVolume
    {
        Euro10K,
        Euro30K,
        Euro13K
    }
}
