/*
 * Reports whether the swap-free option is enabled.
 */
namespace Common.ViewModels.Login
{
    public interface IIsSwapFreeEnabledProvider
    {
        bool IsSwapFreeEnabled { get; }
    }
}
