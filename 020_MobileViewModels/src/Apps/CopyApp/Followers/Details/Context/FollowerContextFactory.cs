/*
 * Builds a follower context for a follower id. It first waits until the follower repository is
 * ready, then looks the follower up. It returns null, not an exception, when no follower has that
 * id.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Context
{
	[Export(InstanceKind.Single, "Copy", typeof(IFollowerContextFactory))]
	public class FollowerContextFactory : IFollowerContextFactory
	{
		private readonly IFollowerRepository _followerRepository;

		public FollowerContextFactory(IFollowerRepository followerRepository)
		{
			_followerRepository = followerRepository;
		}

		public async Task<IFollowerContext> CreateAsync(long followerId, IPublicCancellationToken cancellationToken)
		{
			await _followerRepository.ReadyAsync(cancellationToken);
			// Only the readiness wait receives the cancellation token, and this lookup does not.
			var followerModel = await _followerRepository.TryGetAsync(followerId);
			if (followerModel == null)
				return null;

			// The context also receives the repository along with the follower model.
			return new FollowerContext(followerModel, _followerRepository);
		}
	}
}
