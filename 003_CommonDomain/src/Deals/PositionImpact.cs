/*
 * Whether a deal opens or closes a position; IBaseDeal holds this as a nullable value.
 */
namespace Common.Domain.Deals
{
    public enum PositionImpact
    {
        Opening,
        Closing,
    }
}
