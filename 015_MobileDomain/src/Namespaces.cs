// Namespaces that files of this part name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Mobile.Domain.InternetConnections
{
}

namespace Mobile.Domain.InternetConnections.CidConnectionState
{
}

namespace Mobile.Domain.InternetConnections.InternetConnectionState
{
}

namespace Mobile.Domain.InternetConnections.Server
{
}

namespace Mobile.Domain.Network.Factory
{
}

namespace Mobile.Domain.ReferralCode
{
}

namespace Mobile.Domain.Replies
{
}

namespace Mobile.Domain.Copy.Statuses
{
}

namespace Mobile.Domain.Copy.StrategyProviders.Statistic
{
}
