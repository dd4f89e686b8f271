using dorlaTor.API;
using dorlaTor.API.Internals;

namespace dorlaTor.Indicators
{
    /// <summary>
    /// Has no members; its only role is to declare a type in the dorlaTor.Indicators namespace.
    /// </summary>
    class DorlaTorIndicatorsNamespaceMarker
    {
    }
}
