/*
 * An IPipsDefaultValueService with no extra members, kept as its own type beside the take profit
 * one.
 */
namespace Mobile.ViewModels.Services
{
    public interface IStopLossPipsDefaultValueService : IPipsDefaultValueService
    {
    }
}
