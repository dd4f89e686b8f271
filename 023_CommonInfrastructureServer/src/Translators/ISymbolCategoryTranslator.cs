using System;
using Common.Domain.Symbols;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Translators
{
    /// <summary>
    /// Translates symbol categories between the server and the domain.
    /// </summary>
    public interface ISymbolCategoryTranslator : IProtoDomainTranslator<ProtoSymbolCategory, ISymbolCategory>, IDisposable
    {
    }
}
