/*
 * Task-based request sending that returns a typed RequestResult. One overload takes the
 * framework's IPublicCancellationToken and the other a standard CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Connection.Tasks
{
    public interface IRequestAsTaskSender
    {
        /// <summary>
        /// The class constraint limits TResponse to reference types.
        /// </summary>
        Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, IPublicCancellationToken cancellationToken)
            where TResponse : class;

        Task<RequestResult<TResponse>> SendRequestAsTask<TResponse>(object request, CancellationToken cancellationToken)
            where TResponse : class;
    }
}
