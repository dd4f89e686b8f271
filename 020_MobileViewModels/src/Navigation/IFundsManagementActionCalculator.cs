/*
 * Works out asynchronously which FundsManagementAction is available for the given untyped
 * parameters, taking a public cancellation token.
 */
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
namespace Mobile.ViewModels.Navigation
{
    public interface IFundsManagementActionCalculator
    {
        Task<FundsManagementAction> GetAvailableFundsManagementAction(
            object parameters,
            IPublicCancellationToken publicCancellationToken);
    }
}
