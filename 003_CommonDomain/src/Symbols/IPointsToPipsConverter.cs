/*
 * Converts between points and pips using a symbol's digits information.
 */
namespace Common.Domain.Symbols
{
    public interface IPointsToPipsConverter
    {
        decimal PointsToPips(DigitsInfo digitsInfo, decimal points);
        decimal PipsToPoints(DigitsInfo digitsInfo, decimal pips);
    }
}
