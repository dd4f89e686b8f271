// Namespaces that files of this part name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Common.Container.Helpers.Attributes
{
}

namespace Core.Container.Lifetime
{
}

namespace Core.Container.Templates
{
}

namespace Common.Domain.Application.Ready.Futures
{
}

namespace Common.Domain.ApplicationState
{
}

namespace Core.Framework.Extension.Application.Domain
{
}

namespace Common.Domain.CId.Handling
{
}

namespace Common.Connection.Handlers.Inbound.BytesToProto
{
}

namespace Common.Connection.Handlers.Outbound.ProtoToBytes
{
}

namespace Common.Infrastructure.Connection.Network
{
}

namespace Common.Infrastructure.Connection.Socket
{
}
