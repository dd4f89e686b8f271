/*
 * Builds one writable copy of the invariant culture at construction, with day-first dates, 24-hour
 * times with milliseconds and a space as thousands separator. It is exposed through CurrentCulture
 * and is not installed on any thread.
 */
using System.Globalization;
using Core.Container.Attributes;

namespace Core.Framework.Extension.Localization
{
    [Export(InstanceKind.Single, typeof(ICurrentCultureProvider))]
    public class CurrentCultureProvider : ICurrentCultureProvider
    {
        public CultureInfo CurrentCulture { get; }

        public CurrentCultureProvider()
        {
            // InvariantCulture is read-only, so it is cloned before its formats are changed.
            var currentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            currentCulture.DateTimeFormat.FullDateTimePattern = "dd/MM/yyyy HH:mm:ss.fff";
            currentCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            currentCulture.DateTimeFormat.ShortTimePattern = "HH:mm:ss.fff";
            currentCulture.DateTimeFormat.LongDatePattern = "dd/MM/yyyy";
            currentCulture.DateTimeFormat.LongTimePattern = "HH:mm:ss.fff";
            // For example, 1234567.5 formatted with "N" gives "1 234 567.50".
            currentCulture.NumberFormat.NumberGroupSeparator = " ";
            CurrentCulture = currentCulture;
        }
    }
}
