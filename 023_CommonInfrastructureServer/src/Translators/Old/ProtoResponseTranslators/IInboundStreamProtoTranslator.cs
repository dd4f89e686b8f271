/*
 * Translates an untyped proto response into a sequence of untyped objects.
 */
using System.Collections.Generic;

namespace Common.Infrastructure.Server.Translators.Old.ProtoResponseTranslators;

public interface IInboundStreamProtoTranslator
{
    IEnumerable<object> Translate(object protoResponse);
}
