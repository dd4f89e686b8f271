/*
 * Read-only pair of doubles for one tier: volume and leverage.
 */
namespace dorlaTor.API.Internals
{
    public interface LeverageTier
    {
        double Volume { get; }

        double Leverage { get; }
    }
}
