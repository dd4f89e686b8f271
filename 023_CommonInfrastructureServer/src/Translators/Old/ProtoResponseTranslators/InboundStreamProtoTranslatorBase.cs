/*
 * Base for translators that turn one untyped response into exactly one domain object through the
 * subclass's DoTranslate.
 */
using System.Collections.Generic;

namespace Common.Infrastructure.Server.Translators.Old.ProtoResponseTranslators
{
    public abstract class InboundStreamProtoTranslatorBase<TProto> : IInboundStreamProtoTranslator
    {
        public IEnumerable<object> Translate(object protoResponse)
        {
            // Translate is an iterator, so the cast and DoTranslate run only when the caller
            // enumerates, and the cast throws InvalidCastException for a non-TProto response.
            yield return DoTranslate((TProto)protoResponse);
        }

        protected abstract object DoTranslate(TProto protoErrorRes);
    }
}
