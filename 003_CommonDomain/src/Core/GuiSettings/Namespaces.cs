// Namespaces of the settings model that files name in using directives but that hold no type of
// this build. Declaring them keeps those using directives valid.

namespace Core.GuiSettings.CId.Settings
{
}

namespace Core.GuiSettings.Container.Attributes
{
}

namespace Core.GuiSettings.Extensions
{
}
