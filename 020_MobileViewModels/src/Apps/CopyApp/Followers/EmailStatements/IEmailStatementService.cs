/*
 * Changes whether a follower's own statement is sent. The call is awaitable and takes a public
 * cancellation token.
 */
using Mobile.Domain.Copy.Followers;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.EmailStatements
{
	public interface IEmailStatementService
	{
		Task ChangeSendOwnStatement(IFollower follower, bool sendOwnStatement, IPublicCancellationToken cancellationToken);
	}
}
