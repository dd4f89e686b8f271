// Namespaces that files of this part name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Common.Domain.Cid
{
}

namespace Common.Domain.Sign.Items
{
}

namespace Core.Connection.Protobuf.Server.Cid
{
}
