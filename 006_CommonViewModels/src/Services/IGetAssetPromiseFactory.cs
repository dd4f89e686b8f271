/*
 * Creates promises that resolve assets by id or by name. Both overloads take params arrays, so
 * several assets can be requested at once.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Promises;
using Common.Domain.Repositories.Assets;
using JetBrains.Annotations;

namespace Common.ViewModels.Services
{
	public interface IGetAssetPromiseFactory : IReadyStatusProvider
	{
		[NotNull]
		IPromise<MultiAssetPromiseResult> Create([NotNull] params long[] assetIds);

		[NotNull]
		IPromise<MultiAssetPromiseResult> Create([NotNull] params string[] assetNames);
	}
}
