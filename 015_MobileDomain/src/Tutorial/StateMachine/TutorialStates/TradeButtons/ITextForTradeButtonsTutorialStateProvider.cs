using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    /// <summary>
    /// The service returns the most suitable text for the tutorial state because symbol may be untradeable and we cannot use
    /// standard sell and buy price buttons.
    /// </summary>
    public interface ITextForTradeButtonsTutorialStateProvider
    {
        /// <summary>
        /// Text is generated every time the event which changes the text comes from the server.
        /// </summary>
        Task<string> Get();
    }
}
