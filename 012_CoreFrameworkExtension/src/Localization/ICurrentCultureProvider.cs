/*
 * Supplies the current culture.
 */
using System.Globalization;

namespace Core.Framework.Extension.Localization
{
	public interface ICurrentCultureProvider
	{
		CultureInfo CurrentCulture { get; }
	}
}
