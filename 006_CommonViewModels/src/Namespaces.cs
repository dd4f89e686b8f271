// Namespaces that files name in using directives but that hold no type of this build. Declaring
// them keeps those using directives valid.

namespace Common.ViewModels.Repositories
{
}

namespace Common.ViewModels.Extension.Sizing
{
}

namespace Common.ViewModels.Layout.Sizing
{
}

namespace Common.ViewModels.Navigations
{
}

namespace Common.ViewModels.Orders.Calculations
{
}

namespace Common.ViewModels.Orders.Validation.Error.Toast
{
}

namespace Common.ViewModels.Time
{
}
