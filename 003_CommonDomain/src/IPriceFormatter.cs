/*
 * Turns a decimal price into display text.
 */
namespace Common.Domain
{
public interface IPriceFormatter
{
    string FormatPrice(decimal value);
}
}
