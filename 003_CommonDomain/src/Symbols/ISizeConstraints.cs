/*
 * Minimum, maximum and step bounds for a size value.
 */
namespace Common.Domain.Symbols
{
    public interface ISizeConstraints
    {
        decimal Min { get; }
        decimal Max { get; }
        decimal Step { get; }
    }
}
