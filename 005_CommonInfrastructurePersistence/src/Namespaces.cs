// Namespaces that files of the build name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Common.Infrastructure.Persistence.Common.Persistence
{
}

namespace Common.Infrastructure.Persistence.Common.Persistence.DbFactories
{
}

namespace Common.Infrastructure.Persistence.Common.Persistence.Dictionaries.InfodesksMessages
{
}

namespace Common.Infrastructure.Persistence.Common.Persistence.JournalProvider
{
}

namespace Common.Infrastructure.Persistence.Common.Persistence.RDataProvider
{
}

namespace Common.Infrastructure.Persistence.Common.Persistence.RepositoriesInitializer
{
}

namespace Common.Infrastructure.Persistence.Common.Persistence.RepositoriesInitializer.Json
{
}

namespace Common.Infrastructure.Persistence.Common.Persistence.RepositoriesInitializer.Proto
{
}
