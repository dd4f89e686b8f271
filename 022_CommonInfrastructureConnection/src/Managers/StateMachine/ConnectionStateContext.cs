using Common.Domain.CId.Authentication;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.Managers.StateMachine
{
    /// <summary>
    /// PerDependency, so each state machine gets its own context, though the managers inside it
    /// may be shared.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IConnectionStateContext))]
    public class ConnectionStateContext : IConnectionStateContext
    {
        /// <summary>
        /// Bundles the two connection managers so that states can reach both through one Context.
        /// </summary>
        public ConnectionStateContext(
            IServerConnectionManager serverConnectionManager,
            ICIdMainConnectionManager cIdMainConnectionManager)
        {
            ServerConnectionManager = serverConnectionManager;
            CIdMainConnectionManager = cIdMainConnectionManager;
        }

        public ICIdMainConnectionManager CIdMainConnectionManager { get; }
        public IServerConnectionManager ServerConnectionManager { get; }
    }
}
