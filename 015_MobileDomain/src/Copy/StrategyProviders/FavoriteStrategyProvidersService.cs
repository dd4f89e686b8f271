/*
 * Marks or unmarks a strategy provider as a favorite on the server, picking the request from the
 * provider's current IsFavorite, and returns the response's Succeed flag. The communicator is also
 * passed to the ReadyStatusWrapper base. IsFavorite on the provider is not changed here, so the
 * flag returned is the only report of the outcome.
 */
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Domain.Copy.StrategyProviders;

[Export(InstanceKind.Single, typeof(IFavoriteStrategyProvidersService))]
public sealed class FavoriteStrategyProvidersService : ReadyStatusWrapper, IFavoriteStrategyProvidersService
{
	private readonly ICopyCommunicator _copyCommunicator;

	public FavoriteStrategyProvidersService(ICopyCommunicator copyCommunicator) : base(copyCommunicator) =>
		_copyCommunicator = copyCommunicator;

	/// <summary>
	/// For example, a provider with IsFavorite true gets an unmark request, so the call flips the
	/// state instead of setting it.
	/// </summary>
	public Task<bool> ToggleIsFavorite(IStrategyProvider strategyProvider, IPublicCancellationToken cancellationToken) =>
		strategyProvider.IsFavorite
			? RemoveFromFavorites(strategyProvider.Id, cancellationToken)
			: AddToFavorites(strategyProvider.Id, cancellationToken);

	private async Task<bool> RemoveFromFavorites(long strategyProviderId,
		IPublicCancellationToken cancellationToken)
	{
		var result = await _copyCommunicator.SendRequestAsTask<ProtoJMUnmarkFavoriteStrategyProviderRes>(
			new ProtoJMUnmarkFavoriteStrategyProviderReq {StrategyProviderId = strategyProviderId}, cancellationToken);

		// Only Succeed is read from the response; any other fields are ignored.
		return result.Succeed;
	}

	private async Task<bool> AddToFavorites(long strategyProviderId,
		IPublicCancellationToken cancellationToken)
	{
		var result = await _copyCommunicator.SendRequestAsTask<ProtoJMMarkFavoriteStrategyProviderRes>(
			new ProtoJMMarkFavoriteStrategyProviderReq {StrategyProviderId = strategyProviderId}, cancellationToken);

		return result.Succeed;
	}
}
