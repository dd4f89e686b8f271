/*
 * An ITargetContext with no added members, distinct only by its type.
 */
namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetConstantContext : ITargetContext
    {
    }
}
