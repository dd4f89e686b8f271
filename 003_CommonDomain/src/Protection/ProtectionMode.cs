/*
 * Whether protection levels are expressed in pips or as prices.
 */
namespace Common.Domain.Protection
{
    public enum ProtectionMode
    {
        Pips,
        Price
    }
}
