/*
 * Formats a month number as a short month string that is never null.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services
{
    public interface IShortMonthFormatService
    {
        [NotNull]
        string Format(int month);
    }
}
