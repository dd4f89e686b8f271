/*
 * Translates a batch of follower messages into domain followers. It first resolves every distinct
 * strategy provider the batch refers to, with the lookups running concurrently. If any lookup
 * fails, the whole batch yields null. A provider that the repository returns as null is replaced
 * by a deleted placeholder built from the follower data. Each follower is then translated singly
 * and paired with its provider.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain;
using Common.Domain.Application.Ready;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Translators
{
	[Export( InstanceKind.Single, "Copy", typeof ( IFollowerMultiTranslator ) )]
	public class FollowerMultiTranslator: ReadyStatusWrapper, IFollowerMultiTranslator
	{
		private readonly IFilteredStrategyProviderRepository _filteredStrategyProviderRepository;
		private readonly IFollowerSingleTranslator _followerSingleTranslator;
		private readonly IStrategyProviderTranslator _strategyProviderTranslator;

		public FollowerMultiTranslator(  IFollowerSingleTranslator followerSingleTranslator,
		                                 ICopyAccountsRepository copyAccountsRepository,
		                                 IFilteredStrategyProviderRepository filteredStrategyProviderRepository,
		                                 IStrategyProviderTranslator strategyProviderTranslator ) : base( copyAccountsRepository, filteredStrategyProviderRepository )
		{
			_followerSingleTranslator = followerSingleTranslator;
			_filteredStrategyProviderRepository = filteredStrategyProviderRepository;
			_strategyProviderTranslator = strategyProviderTranslator;
		}

		public async Task<IEnumerable<IFollower>> ToDomainAsync( IEnumerable<ProtoJMFollower> protoFollowers,
		                                                         CancellationToken cancellationToken )
		{
			// The input is materialized once because it is enumerated again during translation.
			var protoFollowersToTranslate = protoFollowers.ToArray();
			var resultStrategyProviders = await GetStrategyProviders( protoFollowersToTranslate, cancellationToken );

			// A failed provider lookup returns null rather than an empty list, so callers must
			// check for null.
			return resultStrategyProviders.IsSuccess
				? TranslateFollowers( protoFollowersToTranslate, resultStrategyProviders.Value )
				: null;
		}

		private IEnumerable<IFollower> TranslateFollowers( IEnumerable<ProtoJMFollower> protoFollowers,
		                                                   IReadOnlyDictionary<long, IStrategyProvider> strategyProviderById )
		{
			var followers = new List<IFollower>();

			foreach ( var protoFollower in protoFollowers )
			{
				// The indexer cannot miss, because GetStrategyProviders adds an entry for every id
				// in the batch.
				var strategyProvider = strategyProviderById[ protoFollower.StrategyProviderId ];
				var follower = _followerSingleTranslator.ToDomain( protoFollower, strategyProvider );
				followers.Add( follower );
			}

			return followers.AsEnumerable();
		}

		private async Task<TryResult<Dictionary<long, IStrategyProvider>>> GetStrategyProviders( IEnumerable<ProtoJMFollower> protoFollowers,
		                                                                                         CancellationToken cancellationToken )
		{
			var protoJMFollowers = protoFollowers.ToArray();
			var uniqueStrategyProviderIds = protoJMFollowers
				.Select( f => f.StrategyProviderId )
				.Distinct()
				.ToArray();

			// One repository call is made per distinct id, and all calls run at once. For example,
			// five followers spread across two providers make two calls.
			var strategyProviderResults = await Task.WhenAll(
				uniqueStrategyProviderIds
					.Select( id => _filteredStrategyProviderRepository.GetStrategyProviderOrNullAsync( id, cancellationToken ) )
					.ToArray() );

			// Any single failure fails the whole lookup, even if the other providers resolved.
			if ( strategyProviderResults.Any( r => !r.IsSuccess ) )
			{
				return TryResult.Fail<Dictionary<long, IStrategyProvider>>();
			}

			// A null value means the provider was not found, as opposed to a failed lookup. Found
			// providers are keyed by their own Id.
			var strategyProviderById = strategyProviderResults
				.Where( r => r.Value != null )
				.ToDictionary( r => r.Value.Id, r => r.Value );

			// For each id with no provider, the first follower carrying that id supplies the name
			// for a provider marked deleted.
			foreach ( var strategyProviderId in uniqueStrategyProviderIds.Except( strategyProviderById.Keys ) )
			{
				var protoFollower = protoJMFollowers.First( follower => follower.StrategyProviderId == strategyProviderId );
				var strategyProvider = _strategyProviderTranslator.ToDeletedStrategyProvider( protoFollower );
				strategyProviderById.Add( strategyProviderId, strategyProvider );
			}

			return strategyProviderById.ToTryResult();
		}
	}
}
