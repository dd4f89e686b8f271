// Namespaces that files of this part name in using directives but that hold no type of this
// build. Declaring them keeps those using directives valid.

namespace Common.ViewModels.Base
{
}

namespace Core.Framework.Extension.Cancellations.Factories
{
}

namespace Mobile.ViewModels.Threading.Results
{
}
