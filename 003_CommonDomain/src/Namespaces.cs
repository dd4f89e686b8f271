// Namespaces that files of this part name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Common.Domain.Subscriptions
{
}

namespace Common.Domain.Connection.Providers
{
}

namespace Common.Domain.Repositories.LoggedInUser
{
}

namespace Common.Domain.FIX.ConnectionSettings
{
}

namespace Common.Domain.DataModel
{
}

namespace Common.Domain.Volumes
{
}

namespace Common.Domain.Application.Settings
{
}
