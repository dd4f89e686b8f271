// Namespaces that files of this part name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Common.Infrastructure.Server.GuiSettings.Migration
{
}

namespace Common.Infrastructure.Server.Repositories.Orders.ConversionCollection
{
}

namespace Common.Infrastructure.Server.Repositories.Orders.Invalid
{
}

namespace Common.Infrastructure.Server.Repositories.Sltp
{
}

namespace Common.Infrastructure.Server.Results
{
}

namespace Common.Infrastructure.Server.Time
{
}
