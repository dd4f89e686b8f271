using System.Threading.Tasks;
using Common.Domain;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    /// <summary>
    /// Retrieves actual price direction. 
    /// </summary>
    public interface IExpectedPriceDirectionService
    {
        /// <summary>
        /// Sell: the direction is expected to be down => bid is decreased
        /// </summary>
        Task<TradeSide?> Get(IPublicCancellationToken publicCancellationToken);
    }
}
