/*
 * Answers each conversion-symbol request by creating a new GetSymbolsForConversionPromise, which
 * sends its request when constructed and completes later, so this singleton holds no per-request
 * state. The communicator and symbol repository it receives go both to the ReadyStatusWrapper base
 * and to every promise it creates.
 */
using Core.Container.Attributes;
using Core.Connection.Protobuf.Server.Common;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Exchangers;
using Mobile.LocalizedStrings.CTrader;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using System.Linq;
using Common.Domain.Extensions;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Repositories.Assets;
using Common.Domain.Symbols.Promises;

namespace Common.Infrastructure.Server.Symbol.Conversions
{
    [Export(InstanceKind.Single, typeof(ISymbolsForConversionProvider))]
    public class FrontendSymbolsForConversionProvider : ReadyStatusWrapper, ISymbolsForConversionProvider
    {
        private readonly IServerCommunicator _communicator;
        private readonly ISymbolRepository _symbolRepository;


        public FrontendSymbolsForConversionProvider(IServerCommunicator communicator,
            ISymbolRepository symbolRepository) : base(communicator, symbolRepository)
        {
            _communicator = communicator;
            _symbolRepository = symbolRepository;
        }


        /// <summary>
        /// Returns a fresh promise per call, and constructing it sends the request at once; a null
        /// asset throws ArgumentNullException from the promise constructor before anything is sent.
        /// </summary>
        public IPromise<GetSymbolsForConversionResult> Get(IAsset from, IAsset to)
        {
            return new GetSymbolsForConversionPromise(from, to, _communicator, _symbolRepository);
        }
    }
}
