/*
 * Declares no members; it serves only as a type to register and resolve.
 */
namespace Mobile.ViewModels.Vibration
{
    public interface ITradeCommandVibrationSupervisor
    {
    }
}
