/*
 * Sends a forgot-password request for a single string identifier and returns a cancellable promise
 * of ForgotPasswordResult.
 */
using Common.Domain.Promises;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.CId.ELRONEX;

namespace Mobile.Domain.CId
{
	public interface IForgotCIdPasswordService
	{
		IPromise<ForgotPasswordResult> SendForgotPasswordRequestAsync(string emailOrPellaRo, IPublicCancellationToken cancellationToken);
	}
}
