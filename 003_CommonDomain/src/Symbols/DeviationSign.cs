/*
 * Three-way sign of a price deviation: negative, zero or positive.
 */
namespace Common.Domain.Symbols
{
    public enum DeviationSign
    {
        Negative,
        Zero,
        Positive
    }
}
