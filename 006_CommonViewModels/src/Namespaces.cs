// Namespaces that files name in using directives but that hold no type of this build. Declaring
// them keeps those using directives valid.

namespace Common.ViewModels.Repositories
{
}
