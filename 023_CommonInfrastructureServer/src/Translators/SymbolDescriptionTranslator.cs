/*
 * Turns a symbol description response into a domain ISymbolDescription by copying the id, logo and
 * long description from its nested message. A response without that message yields null.
 */
using Common.Domain.SymbolDescription;
using Common.Infrastructure.Server.SymbolDescription;
using Core.Connection.Protobuf.Server.Common;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(ISymbolDescriptionTranslator))]
    public class SymbolDescriptionTranslator : ISymbolDescriptionTranslator
    {   
        public ISymbolDescription ToDomain(ProtoGetSymbolDescriptionRes protoGetSymbolDescriptionRes)
        {
            // The full type name is needed because, inside this namespace, SymbolDescription alone
            // resolves to the namespace Common.Infrastructure.Server.SymbolDescription.
            return protoGetSymbolDescriptionRes.SymbolDescription == null
                       ? null
                       : new Common.Infrastructure.Server.SymbolDescription.SymbolDescription(protoGetSymbolDescriptionRes.SymbolDescription.SymbolId,
                                                                                              protoGetSymbolDescriptionRes.SymbolDescription.SymbolLogo,
                                                                                              protoGetSymbolDescriptionRes.SymbolDescription.LongDescription);
        }
    }
}
