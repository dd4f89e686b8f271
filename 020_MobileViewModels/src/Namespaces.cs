// Namespaces that files of this part name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Common.Domain.CId.Account.Copy.FollowEntry
{
}

namespace Common.Domain.RequestsGuarding
{
}

namespace Common.ViewModels.ValueSources.Threading
{
}

namespace DataModel.CId
{
}

namespace Mobile.Domain.Infrastructure.Persistence
{
}

namespace Mobile.Domain.Properties.Calculations
{
}

namespace Mobile.ViewModels.Controls.CapitalManagement
{
}

namespace Mobile.ViewModels.Controls.CapitalManagement.Hedge
{
}

namespace Mobile.ViewModels.Controls.CapitalManagement.Single
{
}

namespace Mobile.ViewModels.Controls.InfoCircle
{
}

namespace Mobile.ViewModels.Controls.Scroll
{
}

namespace Mobile.ViewModels.Kyc.Components
{
}

namespace Mobile.ViewModels.Kyc.CompoundSections
{
}

namespace Mobile.ViewModels.Kyc.Factory.v2
{
}

namespace Mobile.ViewModels.Kyc.Informing.Popup
{
}

namespace Mobile.ViewModels.Navigation.Items.Backup
{
}

namespace Mobile.ViewModels.Orders.OpenOrderClose.Factory
{
}

namespace Mobile.ViewModels.Resources
{
}

namespace Mobile.ViewModels.TestTools.LoggerStatistic
{
}

namespace Mobile.ViewModels.AccountsGroup
{
}
