/*
 * Finds the symbols that link two assets for conversion, in two asynchronous stages. The
 * constructor sends a request carrying both asset ids. The symbol ids in the response are then
 * resolved into full symbol models through the symbol repository. If either stage fails, the
 * promise completes with the shared Failed result; otherwise it completes once with the models the
 * repository returned.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Common.Domain.Promises.Requests;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Symbol.Conversions
{
    public class GetSymbolsForConversionPromise : Promise<GetSymbolsForConversionResult>
    {
        private readonly ISymbolRepository _symbolRepository;
        
        [Obsolete("Use async await instead")]
        public GetSymbolsForConversionPromise(IAsset from, IAsset to, IRequestSender requestSender, ISymbolRepository symbolRepository)
        {
            // Both assets are checked before the request is sent, so a null argument throws and no
            // request goes out.
            if (from == null)
            {
                throw new ArgumentNullException(nameof(from));
            }

            if (to == null)
            {
                throw new ArgumentNullException(nameof(to));
            }

            // The repository is assigned before sending because the completion handler uses it for
            // the second lookup.
            _symbolRepository = symbolRepository;
            requestSender.SendRequest(new ProtoGetSymbolsForConversionReq
            {
                FirstAssetId = from.AssetId,
                LastAssetId = to.AssetId
            }).OnComplete(OnSymbolsForConversionReceived);
        }

        private void OnSymbolsForConversionReceived(OperationResultArgs resultArgs)
        {
            if (!resultArgs.Succeed)
            {
                RaiseCompleted(GetSymbolsForConversionResult.Failed);
                return;
            }

            // A successful result is taken to carry a ProtoGetSymbolsForConversionRes. The model
            // lookup passes PublicCancellationToken.None, so nothing can cancel it.
            var response = resultArgs.Response as ProtoGetSymbolsForConversionRes;
            _symbolRepository.GetSeveralSymbolModelsByIds(response.Symbol.Select(symbol => symbol.Id), PublicCancellationToken.None).OnCompleted(symbolResult =>
            {
                if (!symbolResult.Succeed)
                {
                    RaiseCompleted(GetSymbolsForConversionResult.Failed);
                    return;
                }
                // The result holds the models the repository resolved, not the raw symbols from
                // the response.
                RaiseCompleted(new GetSymbolsForConversionResult(true, symbolResult.SymbolModels));
            });
        }
    }
}
