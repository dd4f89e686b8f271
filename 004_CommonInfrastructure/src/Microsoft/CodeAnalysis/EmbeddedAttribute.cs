/*
 * Marker attribute; the C# compiler hides types carrying it from references.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
