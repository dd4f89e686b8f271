/*
 * The same empty extension of IPipsDefaultValueService as the stop loss one, under a separate
 * type.
 */
namespace Mobile.ViewModels.Services
{
    public interface ITakeProfitPipsDefaultValueService : IPipsDefaultValueService
    {
    }
}
