/*
 * Formats a size as lot text, optionally with its postfix.
 */
using Common.Domain.Sizes;

namespace Common.ViewModels.Formatting
{
    public interface ILotFormatter
    {
        string Format(Size size, bool includePostfix);
    }
}
