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

namespace Common.Domain.API
{
}

namespace Common.Domain.Application.Instrumentation.Performance
{
}

namespace Common.Domain.Bars
{
}

namespace Common.Domain.CId.ProfileManagement.Converters
{
}

namespace Common.Domain.ChartSource.TickBar
{
}

namespace Common.Domain.Collections
{
}

namespace Common.Domain.Connection.CId
{
}

namespace Common.Domain.Connection.Protobuf
{
}

namespace Common.Domain.Dictionaries
{
}

namespace Common.Domain.Factory
{
}

namespace Common.Domain.Notifications
{
}

namespace Common.Domain.Repositories.Lazy
{
}

namespace Common.Domain.Symbols.Enums
{
}

namespace Common.Domain.Symbols.MarketDepth.MarketDepthSources
{
}

namespace Common.Domain.Symbols.SetFunctions
{
}

namespace Common.Domain.Symbols.SymbolRanges.FeeRates
{
}

namespace Common.Domain.TaskExtension
{
}

namespace Common.Domain.Trade.Orders
{
}

namespace Common.Domain.Trading.Deals.DealCalculators.Closed.History
{
}

namespace Common.Domain.Trading.Deals.DealCalculators.Total
{
}

namespace Common.Domain.Trading.Fees
{
}

namespace Common.Domain.Transport
{
}

namespace Common.Domain.Trading.Requests
{
}

namespace Common.Domain.Trade.Orders.Calculations
{
}

namespace Common.Domain.Repositories.Collections.Filter
{
}

namespace Common.Domain.Repositories.Collections.Indexer
{
}

namespace Common.Domain.Repositories.Collections.Indexer.ClassCatalog
{
}

namespace Common.Domain.Repositories.Collections.Indexer.Exceptions
{
}

namespace Common.Domain.Repositories.Collections.Indexer.IndexCatalog
{
}

namespace Common.Domain.Repositories.Collections.Indexer.ValueFilter
{
}

namespace Common.Domain.Repositories.Collections.PartialAccess
{
}

namespace Common.Domain.Repositories.Collections.ReadOnly
{
}

namespace Common.Domain.Repositories.Collections.SortFilter.FilterValueLists
{
}

namespace Common.Domain.ResourceLoader
{
}

namespace Common.Domain.Symbols.Time
{
}

namespace Common.Domain.Symbols.Time.MarketSession
{
}

namespace Common.Domain.Trading.Orders.Aggregation
{
}

namespace Common.Domain.Trading.Orders.Filter
{
}

namespace Common.Domain.Trading.Orders.Validation
{
}

namespace Common.Domain.Trading.Orders.Validation.Error
{
}

namespace Common.Domain.Trading.Sltp
{
}

namespace Common.Domain.Symbols.Exchangers.Extensions
{
}

namespace Common.Domain.Application.Ready.Parts
{
}

namespace Common.Domain.Application.Startup
{
}

namespace Common.Domain.Services
{
}

namespace Common.Domain.Communicators
{
}

namespace Common.Domain.Connection.Repositories
{
}

namespace Common.Domain.Async.AsyncTimer
{
}

namespace Common.Domain.Repositories.Multimids
{
}
