using System;

namespace Microsoft.CodeAnalysis;

/// <summary>
/// Indicates that the specified symbol was brought into the compilation as an embedded symbol
/// </summary>
internal
sealed class EmbeddedAttribute : Attribute
{
    /// <summary>
    /// Holds no data; only its presence on a symbol matters.
    /// </summary>
    public EmbeddedAttribute() { }
}
