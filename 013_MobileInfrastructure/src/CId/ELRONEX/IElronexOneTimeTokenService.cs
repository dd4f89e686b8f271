/*
 * Requests a one-time token asynchronously and also exposes a ready status.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;

namespace Mobile.Infrastructure.CId.ELRONEX
{
	public interface IElronexOneTimeTokenService: IReadyStatusProvider
	{
		Task<GetTokenResult> RequestToken();
	}
}
