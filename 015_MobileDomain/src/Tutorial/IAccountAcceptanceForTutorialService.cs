using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Tutorial
{
    /// <summary>
    /// This service is checking if client may start tutorial
    /// This is where we check if current account is demo or all sessions are closed etc
    /// </summary>
    public interface IAccountAcceptanceForTutorialService
    {
        /// <summary>
        /// True means the tutorial can start.
        /// </summary>
        Task<bool> Get(IPublicCancellationToken publicCancellationToken);
    }
}
