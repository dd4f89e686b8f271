namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
    /// <summary>
    /// The state that authenticates the trading connection; made anew by a factory for each move.
    /// </summary>
    public interface ITradingConnectionAuthenticatingState : IServerConnectionState
    {
    }
}
