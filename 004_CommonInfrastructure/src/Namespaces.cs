// Namespaces that files name in using directives but that hold no type of this build. Declaring
// them keeps those using directives valid.

namespace Common.Infrastructure.Translations
{
}

namespace Common.Infrastructure.Marketplace
{
}

namespace Common.Infrastructure.Notifications
{
}

namespace Common.Infrastructure.Positions
{
}
